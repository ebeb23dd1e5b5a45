/*
 * The sprite at the world index follows _show and the other indices are turned off. Index 0 is
 * then set to the opposite of _show.
 */
using UnityEngine;

public class UI_Crates_Child : MonoBehaviour
{
	public GameObject[] _crate;
	
	public void SetIcon(int _worldNum, bool _show) {
		for (int i = 0; i < _crate.Length; i++) {
			if (i == _worldNum) {
				_crate[i].GetComponent<UISlicedSprite>().enabled = _show;
			}
			else {
				_crate[i].GetComponent<UISlicedSprite>().enabled = false;
			}
			
			_crate[0].GetComponent<UISlicedSprite>().enabled = !_show;
		}
	}
}
