using UnityEngine;

public class GamePlay : MonoBehaviour
{
	public static GamePlay Instance;
	
	public int currentLevel;
	
	void Awake()
	{
		Instance = this;
	}
}
