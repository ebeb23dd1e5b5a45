/*
 * Keeps a reference to the GameLevel it was constructed for, and nothing else.
 */
using UnityEngine;

public class LevelRunMetrics
{
	private GameLevel myLevel;
	
	public LevelRunMetrics(GameLevel _parent){
		myLevel = _parent;
	}	
}
