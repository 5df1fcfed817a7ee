static partial class Scenes
{
	static void Gameplay1Player() { }
	static void Gameplay2Player() { }
}
