using System;
using UnityEngine;

/// <summary>
/// A <see cref="ScriptableObject"/> that stores one value and tells its listeners when it changes.
/// </summary>
public class BaseValue<T> : ScriptableObject
{
    [SerializeField] private T value;

    public event Action<T> OnValueChanged;

    public T Value
    {
        get { return value; }
        set
        {
            this.value = value;
            OnValueChanged?.Invoke(value);
        }
    }
}
