using System;

/// <summary>
/// Marks a string field whose value names a method, drawn in the inspector as a button that calls it.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ButtonAttribute : Attribute
{
}
