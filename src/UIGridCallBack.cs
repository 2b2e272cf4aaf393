using UnityEngine;

/// <summary>
/// Marks a generated shop page (a UIGrid) as one page of its table.
/// </summary>
public class UIGridCallBack : MonoBehaviour
{
}
