using UnityEngine;

/// <summary>
/// A body system as DB lists it in aSystems (named "M_Skeletal System", "F_Muscular System" and so
/// on); everything it keeps comes from Systems.
/// </summary>
[System.Serializable]
public class AnatomySystems : Systems
{
}
