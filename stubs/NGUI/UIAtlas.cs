// Stand-in for the NGUI toolkit: UIAtlas, a sprite atlas asset.

/// <summary>
/// A sprite atlas asset; Resources.Load gives a blank one named after its path.
/// </summary>
public class UIAtlas : UnityEngine.Object
{
}
