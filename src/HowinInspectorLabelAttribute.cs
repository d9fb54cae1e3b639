using System;

/// <summary>
/// The label the Inspector shows for a field; it changes nothing at run time.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class HowinInspectorLabelAttribute : Attribute
{
    public readonly string label;

    public HowinInspectorLabelAttribute(string label)
    {
        this.label = label;
    }
}
