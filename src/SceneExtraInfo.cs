/// <summary>
/// Holds a selected amount in a static field that keeps its value across scene loads.
/// </summary>
public class SceneExtraInfo
{
	public static int selectedAmount;
}
