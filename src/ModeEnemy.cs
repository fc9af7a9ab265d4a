public enum ModeEnemy
{
		pursuit,
		die
}
