/*
 * Keeps the last-woken GamePlay as Instance, with its current level number.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
	static public GamePlay Instance;
	
	public int currentLevel;
	
	void Awake()
	{
		Instance = this;
	}
}
