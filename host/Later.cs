static partial class Scenes
{
	static void Gameplay2Player() { }
}
