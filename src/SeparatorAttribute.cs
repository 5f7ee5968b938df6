using UnityEngine;

/// <summary>
/// Draws a titled line above a field in the Inspector, to split a script's fields into groups.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class SeparatorAttribute : PropertyAttribute
{
    public readonly string title;

    public SeparatorAttribute(string title)
    {
        this.title = title;
    }
}
