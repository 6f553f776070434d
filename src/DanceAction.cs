/// <summary>
/// One move of the sequence: DanceOne to DanceFour are the cat, the witch, the pumpkin and the
/// skeleton.
/// </summary>
public enum DanceAction
{
	DanceOne,
	DanceTwo,
	DanceThree,
	DanceFour
}
