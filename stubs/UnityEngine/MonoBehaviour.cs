// Stand-in for UnityEngine.MonoBehaviour with its coroutines, Invoke and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction { }

	/// <summary>A running coroutine: nested IEnumerators are stepped through a stack.</summary>
	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal string methodName;
		internal float waitUntil = -1;
		internal Coroutine waitFor;
		internal bool done;

		/// <summary>Runs until the next yield; returns false once finished.</summary>
		internal bool Step()
		{
			if (waitFor != null && !waitFor.done) return true;
			waitFor = null;
			if (waitUntil >= 0 && Time.time < waitUntil) return true;
			waitUntil = -1;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				// Any other yielded value, including null and an AsyncOperation, waits only one
				// step here; Unity holds a coroutine on an AsyncOperation until that operation
				// finishes.
				if (y is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) waitFor = (Coroutine)y;
				return true;
			}
			done = true;
			return false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine();
			c.methodName = methodName;
			c.stack.Push(routine);
			if (c.Step()) coroutines.Add(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Engine.Invoke(this, methodName, value, value != null);
			return r is IEnumerator ? StartCoroutine((IEnumerator)r, methodName) : null;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines) if (c.methodName == methodName) c.done = true;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; }

		internal void StepCoroutines()
		{
			if (coroutines.Count == 0) return;
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (destroyed || !gameObject.activeInHierarchy) break;
				if (!c.done) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
		}

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}
