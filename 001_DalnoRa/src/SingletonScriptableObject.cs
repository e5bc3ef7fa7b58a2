using UnityEngine;

/// <summary>
/// Base of a settings asset that the game keeps one of.
/// </summary>
public abstract class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
{
}
