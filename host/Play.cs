// The console host's pieces shared by the one- and two-player scenes: a miner with its hook, the
// items and maps, the edges, the bomb and explosion prefabs and the background placeholders.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
	/// <summary>The thirteen items a hook can bring up (TNT blows up instead).</summary>
	static readonly string[] itemNames =
	{
		"Pre_Gold_1", "Pre_Gold_2", "Pre_Gold_3", "Pre_Gold_4", "Pre_Rock", "Pre_Rock_1", "Pre_Bone",
		"Pre_Box", "Pre_Diamon", "Pre_Skull", "Pre_animal", "Pre_animal_diamon", "Pre_Random",
	};

	static string PriceXml() => new StreamReader(typeof(Scenes).Assembly.GetManifestResourceStream("Price.xml")).ReadToEnd();

	/// <summary>A map prefab: items named as the scripts name them, priced from src/Price.xml.</summary>
	static GameObject Map(params (string name, float x, float y)[] items)
	{
		XElement prices = XElement.Parse(PriceXml());
		GameObject map = Engine.Prefab(Obj("Map"));
		foreach (var (name, x, y) in items)
		{
			GameObject item = Obj(name, map).At(x, y);
			item.Box(name == "Pre_Gold_4" ? 1.5f : 1, 1);
			PreGold_MainCode worth = item.AddComponent<PreGold_MainCode>();
			worth._giaTri = (float?)prices.Element(name) ?? 0;
			worth._persentSpeed = name == "Pre_Gold_4" || name.StartsWith("Pre_Rock") ? 40 : name == "Pre_Gold_3" ? 50 : 80;
			if (name.StartsWith("Pre_animal")) item.AddComponent<Pre_animalMove>()._speed = 1.5f;
		}
		return map;
	}

	static GameObject Explosion()
	{
		GameObject blast = Engine.Prefab(Obj("Pre_EXPLOISION"));
		blast.AddComponent<Pre_Exploision>();
		blast.Box(3, 3);
		blast.AddComponent<HideGameObject>();
		blast.AddComponent<Animator>().AddEvent(null, 0.5f, "Function_Hide");
		return blast;
	}

	static GameObject Bomb(int holder, GameObject explosion)
	{
		GameObject bomb = Engine.Prefab(Obj("Pre_Bom"));
		BoomMain boom = bomb.AddComponent<BoomMain>();
		boom._numOfHolder = holder;
		boom.EX_Ploistion = explosion;
		return bomb;
	}

	/// <summary>The scene's land and background, with the placeholder pictures they pick from.</summary>
	static void Backgrounds()
	{
		for (int i = 1; i <= 6; i++) Engine.Assets["2_Background/Land_" + i] = new Sprite("Land_" + i);
		for (int i = 1; i <= 5; i++) Engine.Assets["2_Background/back_" + i] = new Sprite("back_" + i);
		Obj("land").AddComponent<SpriteRenderer>();
		Obj("BackgroundPic").AddComponent<SpriteRenderer>();
		Obj("LeTrai").At(-10, 0).Box(1, 20);
		Obj("LeTrai").At(10, 0).Box(1, 20);
		Obj("LeTrai").At(0, -7).Box(22, 1);
	}

	/// <summary>
	/// Miner number n above its hook holder_n (swinging between 290 and 70 degrees), with the hook's
	/// group of item icons and its floating score label. gifts: the gold, diamond, clock, zipper and
	/// firecracker buttons a gift bag may show.
	/// </summary>
	static Hooker Miner(int n, float x, GameObject[] gifts, GameObject explosion)
	{
		Animator animator = Obj("Pre_Player_" + n).At(x, 4).AddComponent<Animator>();
		animator.gameObject.AddComponent<Player>();
		animator.AddEvent("keo", 0, "Audio_SoundPull");
		animator.AddEvent("win", 1, "Function_SetAnimationToIdel");

		GameObject holder = Obj("holder_" + n).At(x, 3);
		holder.AddComponent<SpriteRenderer>();
		holder.AddComponent<LineRenderer>();
		holder.Box(0.5f, 0.5f);
		Hooker hook = Fill(holder.AddComponent<Hooker>());
		hook._NUMBER_PLAYER = n;
		hook._minRotation = 290;
		hook._maxRotation = 70;
		hook._setSpeedRoration = 140;
		hook._setSpeedMove = 5;
		hook._setTimeToReturn = 3;
		hook._dichPosition = Obj("Target", holder).At(x, 1).transform;
		hook._Group = Obj("Group_" + n, holder).At(x, 2.5f);
		hook.GroupNameItems = itemNames.ToArray();
		hook.IconPic = itemNames.Select(name => Icon("Icon_" + name, hook._Group)).ToArray();
		(hook._buttonGold, hook._buttonDiamon, hook._buttonTime, hook._buttonZip, hook._buttonFire) = (gifts[0], gifts[1], gifts[2], gifts[3], gifts[4]);
		hook.Pre_Exploistion = explosion;
		foreach (var f in typeof(Hooker).GetFields().Where(f => f.Name.StartsWith("_sha")))
			f.SetValue(hook, Engine.Prefab(Obj("Effect" + f.Name)));

		Text effect = Label("TextScoreEffect", "", null, false);
		effect.gameObject.AddComponent<HideGameObject>();
		effect.gameObject.AddComponent<Animator>().AddEvent(null, 1, "Function_Hide");
		hook._textScoreEffect = effect.gameObject;
		return hook;
	}

	static GameObject Icon(string name, GameObject parent)
	{
		GameObject icon = Obj(name, parent, false);
		icon.AddComponent<Image>().sprite = new Sprite(name);
		return icon;
	}
}
