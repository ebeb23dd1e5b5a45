// Stand-in for PathologicalGames' PoolManager: the spawn pools of the loaded scene, by name.
using System.Collections.Generic;

namespace PathologicalGames
{
	public static class PoolManager
	{
		/// <summary>Each SpawnPool adds itself here under its GameObject's name when it wakes.</summary>
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}
}
