/// <summary>
/// Plain holder pairing an achievement id with its progress value.
/// </summary>
public class AchievementTemplate  {
	public string id;
	public float progress;
}
