using UnityEngine;

/// <summary>
/// One named clip in AudioStore.store.
/// </summary>
[System.Serializable]
public class AudioPack
{
	public string name;
	public AudioClip clip;
}
