/// <summary>
/// Five tutorial steps numbered 0 to 4, with DirectHit as 0.
/// </summary>
public enum TutorialCompletes
{
	DirectHit = 0,
	Collectibles = 1,
	TwoHit = 2,
	ForceFire = 3,
	ContinueHit = 4,
}
