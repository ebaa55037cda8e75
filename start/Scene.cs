// The start: the host's part (Unity's scene file). GameScene.Build makes, with the Unity stand-in, what the game's
// scene holds and its scripts look up: the GameController object with every controller, the UI, the planet view, the
// system view, and (once) the prefabs HoldPrefabs names. Fields are set after AddComponent, as a scene file would
// (Awake waits for the end of the load). Host.scene = Build, so the game's own scene reloads build it again.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Each static helper makes one kind of object. Prefabs creates the templates the game
/// instantiates, and Build makes the live scene from them on every load.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// The planet the planet view starts on: Build checks for "planetTwo", "planetThree" and
	/// "planetFour", and any other value means planet one.
	/// </summary>
	public static string planet;
	// Gravity: acceleration 0.02 * G * M / r^2 (PhysicsController adds force * fixedDeltaTime). Both views sit at the
	// origin, each on its own layer (its prefabs too), so their colliders never meet.
	const float G = 200, solMass = 100;
	/// <summary>
	/// Layer numbers for planet view objects and system view objects.
	/// </summary>
	const int PV = 8, SV = 9;
	/// <summary>
	/// These names also name the HoldPrefabs and PhysicsController static fields each body is
	/// stored in, so each entry needs a field of exactly that name in both classes.
	/// </summary>
	static readonly string[] planets = { "mercury", "venus", "mars", "ceres", "jupiter", "saturn", "uranus", "neptune", "pluto", "eris" };
	/// <summary>
	/// Root of the template objects, made once by Prefabs.
	/// </summary>
	static Transform assets;
	/// <summary>
	/// Kept from Prefabs so that each Build can hand it to PotatoProjectiles.
	/// </summary>
	static GameObject laserPool;
	/// <summary>
	/// One font shared by every Text this builder makes.
	/// </summary>
	static Font font = new Font { name = "font" };

	/// <summary>
	/// Every UI object gets a RectTransform first, then the given components, and is parented
	/// without keeping its world position, so its local layout is left as made.
	/// </summary>
	static RectTransform UI(string name, Transform parent, params Type[] t)
	{
		var g = new GameObject(name, t.Prepend(typeof(RectTransform)).ToArray());
		g.transform.SetParent(parent, false);
		return (RectTransform)g.transform;
	}

	/// <summary>
	/// Text is added ahead of the extra types, and every Text gets the shared font.
	/// </summary>
	static Text Tx(string name, Transform parent, string text = "", params Type[] t)
	{
		Text x = UI(name, parent, t.Prepend(typeof(Text)).ToArray()).GetComponent<Text>();
		x.text = text;
		x.font = font;
		return x;
	}

	/// <summary>
	/// Makes an Image with a Button and attaches the listener. When a label is given, the button's
	/// first child is a Text named Text, which PlanetLookerToggle's text fields rely on.
	/// </summary>
	static RectTransform Btn(string name, Transform parent, UnityAction call, string label = null)
	{
		RectTransform r = UI(name, parent, typeof(Image), typeof(Button));
		r.GetComponent<Button>().onClick.AddListener(call);
		if (label != null) Tx("Text", r, label);
		return r;
	}

	/// <summary>
	/// A bar is a Background image plus a Fill image inside a Fill Area.
	/// </summary>
	static RectTransform Bar(string name, Transform parent, params Type[] t)
	{
		RectTransform r = UI(name, parent, t);
		UI("Background", r, typeof(Image));
		UI("Fill", UI("Fill Area", r), typeof(Image));
		return r;
	}

	/// <summary>
	/// Makes a hidden panel holding a title Text and Yes and No children, each an Image with a
	/// LayoutElement and its own label.
	/// </summary>
	static Transform Modal(string name, Transform parent)
	{
		RectTransform m = UI(name, parent);
		Tx("Text", m, name);
		foreach (string b in new[] { "Yes", "No" }) Tx("Text", UI(b, m, typeof(Image), typeof(LayoutElement)), b);
		m.gameObject.SetActive(false);
		return m;
	}

	/// <summary>
	/// Makes a plain scene object at a local position with uniform scale. A MeshRenderer gets its
	/// own new material named after the object, so colouring one object leaves the others
	/// unchanged.
	/// </summary>
	static GameObject Go(string name, Transform parent, Vector3 pos, float scale, params Type[] t)
	{
		var g = new GameObject(name, t);
		g.transform.SetParent(parent, false);
		g.transform.localPosition = pos;
		g.transform.localScale = Vector3.one * scale;
		if (g.GetComponent<MeshRenderer>() is MeshRenderer m) m.material = new Material { name = name };
		return g;
	}

	/// <summary>
	/// Sets the layer on t and, recursively, on every child that exists at the time of the call.
	/// </summary>
	static void Layer(Transform t, int layer)
	{
		t.gameObject.layer = layer;
		foreach (Transform c in t) Layer(c, layer);
	}

	/// <summary>
	/// Makes a physics body: Rigidbody, MeshRenderer and PhysicsObject plus any extra components,
	/// with its type, Rigidbody reference and mass filled in.
	/// </summary>
	static PhysicsObject Body(string name, Transform parent, string type, Vector3 pos, float scale, float mass, params Type[] t)
	{
		PhysicsObject p = Go(name, parent, pos, scale, new[] { typeof(Rigidbody), typeof(MeshRenderer), typeof(PhysicsObject) }.Concat(t).ToArray()).GetComponent<PhysicsObject>();
		p.type = type;
		p.rb = p.GetComponent<Rigidbody>();
		p.rb.mass = mass;
		return p;
	}

	// The push PhysicsObject.Start gives (a force for one fixed step): moving at speed, around source, clockwise as CorrectOrbit.
	static void Launch(PhysicsObject p, PhysicsObject source, float speed)
	{
		Vector3 d = source.transform.position - p.transform.position;
		// Cross(forward, d) turns d by 90° in the XY plane; e.g. planet one SV at (0, 12, 0) with
		// the sun at the origin gives d = (0, −12, 0), so it starts along +X.
		p.initialVelocity = Vector3.Cross(Vector3.forward, d).normalized * speed * p.rb.mass / Time.fixedDeltaTime;
	}

	// Speed at apoapsis ra of an orbit with periapsis rp around mass m (circular when rp == ra).
	static float Speed(float m, float ra, float rp) => Mathf.Sqrt(2 * Time.fixedDeltaTime * G * m * rp / (ra * (ra + rp)));

	/// <summary>
	/// A 4×4 texture wrapped as a full-size sprite with a centred pivot, named so printed output
	/// can tell sprites apart.
	/// </summary>
	static Sprite Sprite(string name) => UnityEngine.Sprite.Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));

	// Blank art: every unset Sprite, AudioClip and Font field gets a placeholder named after it.
	static void Art(object c)
	{
		// Only public instance fields that are still null are filled. Null fields of other types
		// are set to null again, which leaves them unchanged, and static fields such as the
		// template references are not touched.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(c) == null)
				f.SetValue(c, f.FieldType == typeof(Sprite) ? Sprite(f.Name) : f.FieldType == typeof(AudioClip) ? new AudioClip { name = f.Name }
					: f.FieldType == typeof(Font) ? new Font { name = f.Name } : null);
	}

	static void Prefabs()
	{
		// The root is registered with the host as a prefab, and every template below hangs under
		// it.
		assets = new GameObject("Assets").transform;
		Host.Prefab(assets.gameObject);
		// Two separate parents, so the two groups can later get the planet view and system view
		// layers.
		Transform pvAssets = Go("Planet View Prefabs", assets, Vector3.zero, 1).transform, svAssets = Go("System View Prefabs", assets, Vector3.zero, 1).transform;
		// Each name is also the HoldPrefabs field the template is stored in, and its lower-cased
		// form is the body type; e.g. "potatoPlant" gets the type "potatoplant".
		foreach (string n in new[] { "probetato", "potatoPlant", "taterTower", "spudGun", "potatoLauncher", "planetMasher", "potatank", "tallPotato" })
		{
			PhysicsObject t = Body(n, pvAssets, n.ToLower(), Vector3.zero, 0.5f, 1, typeof(BoxCollider), typeof(TrailRenderer));
			// Every template in this loop carries the same initial velocity, (0, 2, 0).
			t.initialVelocity = new Vector3(0, 2, 0);
			typeof(HoldPrefabs).GetField(n).SetValue(null, t.gameObject);
		}
		// Only the spud gun template gets a Gun child with GunRotate.
		Go("Gun", HoldPrefabs.spudGun.transform, Vector3.zero, 1, typeof(GunRotate));
		// Kinematic, so physics does not move it; it sits half a unit below the origin of whatever
		// it is instantiated under.
		PhysicsObject pod = Body("Hopper Pod", pvAssets, "hopperpod", new Vector3(0, -0.5f, 0), 1, 0.5f);
		pod.rb.isKinematic = true;
		HoldPrefabs.hopperPod = pod.gameObject;

		// Scale 4 matches the startSunDiameter of 4 that Build sets while no booster is active.
		PhysicsObject sol = Body("Sol", svAssets, "sol", Vector3.zero, 4, solMass, typeof(SphereCollider), typeof(Sol));
		Go("Surface", sol.transform, Vector3.zero, 1, typeof(MeshRenderer), typeof(RotateObject)).GetComponent<RotateObject>().axis = new Vector3(0, 0, 0.5f);
		// GetChild(0) is the Surface just made, so the colour goes on the surface's own material
		// and not on the sun's.
		sol.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1, 0.8f, 0.2f);
		HoldPrefabs.sol = sol.gameObject;
		PhysicsObject earth = Body("Planet One SV", svAssets, "planetone", new Vector3(0, 12, 0), 1, 3, typeof(SphereCollider), typeof(TrailRenderer));
		earth.GetComponent<TrailRenderer>().enabled = false;
		// The first child of planet one SV; Build later makes both shadow anchors copy its
		// rotation.
		Go("Sun Pointer", earth.transform, Vector3.zero, 1, typeof(PointAtTarget));
		// A circular orbit of radius 12 around mass 100, so Speed reduces to sqrt(fixedDeltaTime ×
		// 200 × 100 / 12), about 5.77 when fixedDeltaTime is 0.02.
		Launch(earth, sol, Speed(solMass, 12, 12));
		HoldPrefabs.svPlanetOne = earth.gameObject;
		// The three arrays run parallel to planets: index i gives that body's orbit radius, scale
		// and mass.
		float[] radius = { 6, 8, 15, 18, 24, 30, 36, 42, 48, 54 }, size = { 0.6f, 0.9f, 0.7f, 0.4f, 2.5f, 2, 1.5f, 1.5f, 0.4f, 0.4f }, mass = { 1, 2, 1, 0.5f, 8, 6, 4, 4, 0.5f, 0.5f };
		for (int i = 0; i < planets.Length; i++)
		{
			// A step of 2.4 radians spreads the bodies around the sun; e.g. mercury (i = 0) starts
			// at (0, 6, 0) and venus (i = 1) near (5.40, −5.90, 0).
			float a = i * 2.4f;
			PhysicsObject p = Body(char.ToUpper(planets[i][0]) + planets[i].Substring(1), svAssets, planets[i], new Vector3(Mathf.Sin(a), Mathf.Cos(a), 0) * radius[i], size[i], mass[i], typeof(SphereCollider));
			// Each body gets a circular orbit at its own radius, since apoapsis and periapsis are
			// equal.
			Launch(p, sol, Speed(solMass, radius[i], radius[i]));
			typeof(HoldPrefabs).GetField(planets[i]).SetValue(null, p.gameObject);
		}
		HoldPrefabs.svSpud = Body("Spud", svAssets, "spud", Vector3.zero, 0.3f, 3, typeof(SphereCollider)).gameObject;
		HoldPrefabs.svPotato = Body("Potato", svAssets, "potato", Vector3.zero, 0.5f, 9, typeof(SphereCollider)).gameObject;

		// Also the marker Build checks to know the templates already exist, so it is only set once
		// the work above it has run.
		HoldPrefabs.uiMessage = Tx("Message", assets).gameObject;
		// An ending panel with its own text child; HoldResearch.ResearchEscapePlanetFour
		// instantiates it under the ending hold.
		HoldPrefabs.endingOne = UI("Ending One", assets).gameObject;
		Tx("Text", HoldPrefabs.endingOne.transform, "Ending one: the hopper leaves Saturn behind.");

		// The child names are part of the contract: ItemData.UpdateInfo looks up Count, and Build
		// looks up Title, Cost, Icon and Extra Info/Description.
		RectTransform it = UI("Item", assets, typeof(ItemData));
		foreach (string n in new[] { "Highlight", "Divider Top", "Divider Bottom", "Icon" }) UI(n, it, typeof(Image));
		foreach (string n in new[] { "Title", "Cost", "Count" }) Tx(n, it);
		RectTransform ex = UI("Extra Info", it);
		Tx("Description", ex);
		Btn("Button", UI("Button Outter", ex), it.GetComponent<ItemData>().MakeThing, "Make");
		HoldPrefabs.uiItem = it.gameObject;

		// Every ResearchData reference is wired to a child made here, together with its
		// CanvasGroup and Button.
		RectTransform r = UI("Research", assets, typeof(Button), typeof(CanvasGroup), typeof(ResearchData));
		ResearchData rd = r.GetComponent<ResearchData>();
		rd.group = r.GetComponent<CanvasGroup>();
		rd.expandButton = r.GetComponent<Button>();
		rd.highlight = UI("Highlight", r, typeof(Image), typeof(CanvasGroup)).GetComponent<CanvasGroup>();
		// The highlight, description and buy area all start at alpha 0; Game.Show treats a
		// description above 0.5 alpha as expanded.
		rd.highlight.alpha = 0;
		rd.dividerTop = UI("Divider Top", r, typeof(Image)).GetComponent<Image>();
		rd.dividerBottom = UI("Divider Bottom", r, typeof(Image)).GetComponent<Image>();
		rd.titleSpan = Tx("Title", r, "", typeof(CanvasGroup));
		rd.costSpan = Tx("Cost", r, "", typeof(CanvasGroup));
		rd.rectCost = (RectTransform)rd.costSpan.transform;
		rd.icon = UI("Icon", r, typeof(Image)).gameObject;
		ex = UI("Extra Info", r);
		rd.extraInfo = ex.gameObject;
		rd.descriptionSpan = Tx("Description", ex, "", typeof(CanvasGroup));
		rd.rectDescription = (RectTransform)rd.descriptionSpan.transform;
		rd.descriptionSpan.GetComponent<CanvasGroup>().alpha = 0;
		RectTransform buy = UI("Buy", ex, typeof(CanvasGroup));
		buy.GetComponent<CanvasGroup>().alpha = 0;
		rd.buyButton = buy.gameObject;
		Btn("Buy Button", buy, rd.ResearchItem, "Buy");
		RectTransform imp = UI("Important", r, typeof(CanvasGroup));
		Tx("Text", imp, "!");
		// Hidden at first; PlanetBooster, PodModule and ReturnToEarthAgain switch it on in
		// SetData.
		imp.gameObject.SetActive(false);
		rd.important = imp.GetComponent<CanvasGroup>();
		HoldPrefabs.uiResearch = r.gameObject;

		laserPool = Go("Laser Pool", pvAssets, Vector3.zero, 1);
		// Four identical lasers, each a particle system with an inactive beam that holds a muzzle,
		// a long laser and two side pieces.
		for (int i = 0; i < 4; i++)
		{
			PotatoFire f = Go("Laser", laserPool.transform, Vector3.zero, 1, typeof(ParticleSystem), typeof(PotatoFire)).GetComponent<PotatoFire>();
			f.partSys = f.GetComponent<ParticleSystem>();
			f.laser = Go("Beam", f.transform, Vector3.zero, 1);
			f.laser.SetActive(false);
			f.muzzle = Go("Muzzle", f.laser.transform, Vector3.zero, 0.5f);
			f.longLaser = Go("Long Laser", f.laser.transform, Vector3.zero, 0.2f);
			f.laserSides = Go("Laser Sides", f.laser.transform, Vector3.zero, 1);
			Go("Side R", f.laserSides.transform, new Vector3(0.3f, 0, 0), 0.1f, typeof(MeshRenderer));
			Go("Side L", f.laserSides.transform, new Vector3(-0.3f, 0, 0), 0.1f, typeof(MeshRenderer));
			f.laserCol1 = new Color(1, 0.3f, 0.3f);
			f.laserCol2 = new Color(1, 1, 1, 0);
		}
		// Layers are set last, after every child exists, because Layer only reaches children
		// present at the time.
		Layer(pvAssets, PV);
		Layer(svAssets, SV);
	}

	public static void Build()
	{
		// Templates are made only while HoldPrefabs.uiMessage is unset, so a scene reload within
		// one launch reuses them.
		if (HoldPrefabs.uiMessage == null) Prefabs();
		// Every build is marked as a fresh game on the planet chosen by GameScene.planet.
		GameController.playingFreshGame = true;
		GameController.currentPlanet = planet;
		// Fresh lists on every build, so a reload keeps no references to the previous scene's
		// objects.
		PhysicsController.physObjects = new List<PhysicsObject>();
		PotatoProjectiles.spudguns = new List<PhysicsObject>();
		PotatoProjectiles.potatolaunchers = new List<PhysicsObject>();
		PotatoProjectiles.guns = new List<Transform>();
		PotatoProjectiles.launchers = new List<Transform>();
		PotatoProjectiles.lasers = new List<PotatoFire>();
		// Once the booster is active, these start values stay as ResearchPlanetBooster recorded
		// them.
		if (!HoldResearch.boosterActivated)
		{
			PotatoProjectiles.startSunMass = solMass;
			PotatoProjectiles.startSunDiameter = 4;
		}

		// The GameController object: every controller, each xRef set.
		var gco = new GameObject("GameController", typeof(GameController));
		GameController gc = gco.GetComponent<GameController>();
		// Each public field whose name ends in Ref gets the component of its type, reusing one
		// already on the object. Two such fields of one type, or one of GameController's own type,
		// therefore share an instance.
		foreach (FieldInfo f in typeof(GameController).GetFields().Where(f => f.Name.EndsWith("Ref")))
			f.SetValue(gc, gco.GetComponent(f.FieldType) ?? gco.AddComponent(f.FieldType));
		UIController u = gc.uiControllerRef;
		PhysicsController phc = gc.physicsControllerRef;
		PotatoProjectiles pp = gc.potatoProjectilesRef;
		SoundController snd = gc.soundControllerRef;
		Options opt = gc.optionsRef;
		gc.gravityStrength = G;
		// With the sun starting at mass 100, the sun line reads "Sun mass: 100 / 250".
		pp.targetSunMass = 250;
		pp.laserPoolPrefab = laserPool;
		phc.white = new Material { name = "white" };
		// HoldResearch, TapController and BootUpControl each get the value a scene would hold for
		// them.
		gc.holdResearchRef.ruinsDataRequired = 1000;
		gc.tapControllerRef.itemFadeDuration = 0.5f;
		gc.bootUpControlRef.currentPanel = "";
		// Twelve units, one per language index, in step with the twelve entries of every
		// Localise.Lines array; PowerGained and UpdatePower read from it.
		gc.localiseRef.currentPowerUnit = new[] { "watts", "watts", "Watt", "vatios", "watts", "ватт", "واط", "watt", "瓦特", "瓦特", "와트", "ワット" };
		// Fills HoldPrefabs' unset sprites, such as the item icons read below and the research
		// icons used in SetData.
		Art(gc.holdPrefabsRef);
		// Every unset clip takes the name of its field, so a failed purchase in ItemData plays a
		// clip named uiDisabled.
		Art(snd);
		// PlayOst looks tracks up by these names.
		snd.ost = new[] { new AudioClip { name = "space potatoes" }, new AudioClip { name = "dark matter" } };
		// The four sources are children of the GameController object, stored in the
		// SoundController fields with the same names.
		foreach (string n in new[] { "uiSource", "sfxSource", "clickSource", "ostSource" })
			typeof(SoundController).GetField(n).SetValue(snd, Go(n, gco.transform, Vector3.zero, 1, typeof(AudioSource)).GetComponent<AudioSource>());
		// PlayClick replays the source's own clip, so the click source needs one.
		snd.clickSource.clip = new AudioClip { name = "click" };

		// The UI.
		Transform canvas = UI("Canvas", null);
		// Set before Art runs, so Art leaves it alone.
		u.uiSprite = Sprite("uiSprite");
		Art(u);
		u.kinetigen = UI("Kinetigen", canvas);
		u.kinetigenButton = UI("Kinetigen Button", UI("Kinetigen Button Hold", u.kinetigen), typeof(Image), typeof(Button));
		u.realityJumperButton = UI("Reality Jumper Button", u.kinetigen);
		UI("Frame", u.realityJumperButton, typeof(Image));
		Tx("Text", UI("Face", u.realityJumperButton), "Reality Jumper");
		gc.kinetigenRef.panelHold = UI("Kinetigen Panels", u.kinetigen);
		gc.kinetigenRef.walkerHold = UI("Walkers", u.kinetigen);
		// The grid square gets its target position, size and duration as a scene would hold them.
		GridSquare sq = UI("Grid Square", u.kinetigen, typeof(GridSquare)).GetComponent<GridSquare>();
		sq.targetX = 40;
		sq.targetSize = 20;
		sq.duration = 1;

		u.staticScreen = UI("Static Screen", canvas);
		u.staticSettings = Tx("Settings", u.staticScreen, "Settings");
		// The settings button sits under the Settings text and calls ToggleSettings, as does the
		// close button further down.
		Btn("Settings Button", u.staticSettings.transform, opt.ToggleSettings);
		u.staticStatus = Tx("Status", u.staticScreen, "Status: idle");
		// The status text is also the ship status span, so UpdateShipStatus in LocaliseText writes
		// into it.
		gc.shipStatusSpan = u.staticStatus;

		u.infoScreen = UI("Info Screen", canvas);
		u.infoMask = UI("Info Mask", u.infoScreen);
		// Text and InputField sit on one object; gc.shipNameSpan supplies the name that
		// ConstructSpecialLine puts into its line.
		u.infoShip = Tx("Ship Name", u.infoMask, "Hopper", typeof(InputField));
		gc.shipNameSpan = u.infoShip.GetComponent<InputField>();
		gc.shipNameSpan.text = "Hopper";
		// Starts with the same text as orbits[0] in LocaliseText.
		u.infoOrbit = Tx("Orbit", u.infoMask, "Orbiting: Earth");
		// Chained assignments: each Text is shared between HoldResearch (or PotatoProjectiles) and
		// the UIController field.
		gc.holdResearchRef.atmosphereDataText = u.infoAtmosphere = Tx("Atmosphere Data", u.infoMask);
		gc.holdResearchRef.inhabitantsDataText = u.infoInhabitants = Tx("Inhabitants Data", u.infoMask);
		pp.sunMassDataText = u.infoSun = Tx("Sun Mass Data", u.infoMask);
		u.atmosphereProgress = Bar("Atmosphere Progress", u.infoMask);
		u.infoInhabitantsProgress = Bar("Inhabitants Progress", u.infoMask);
		u.infoSunProgress = Bar("Sun Mass Progress", u.infoMask, typeof(Slider));
		pp.sunMassProgress = u.infoSunProgress.GetComponent<Slider>();
		// The sun mass text and bar start hidden.
		u.infoSun.gameObject.SetActive(false);
		u.infoSunProgress.gameObject.SetActive(false);
		RectTransform lookers = UI("Planet Looker Toggle", u.infoMask, typeof(PlanetLookerToggle));
		PlanetLookerToggle plt = lookers.GetComponent<PlanetLookerToggle>();
		// The looker buttons call the toggle's SelectPl and SelectSp; their first children are the
		// labels read a few lines below.
		u.plButton = Btn("Planet Looker Button", lookers, plt.SelectPl, "Planet Looker");
		u.spButton = Btn("System Peeker Button", lookers, plt.SelectSp, "System Peeker");
		UI("Highlight", lookers, typeof(Image), typeof(CanvasGroup)).gameObject.SetActive(false);
		plt.buttonPl = u.plButton.GetComponent<Image>();
		plt.buttonSp = u.spButton.GetComponent<Image>();
		// GetChild(0) works because Btn adds the label as the first child.
		plt.textPl = u.plButton.GetChild(0).GetComponent<Text>();
		plt.textSp = u.spButton.GetChild(0).GetComponent<Text>();
		plt.colorWhite = Color.white;
		plt.colorBg = new Color(0.05f, 0.05f, 0.15f);
		gc.timeTravelRef.planetLookerToggle = plt;

		u.psScreen = UI("Power Spender", canvas, typeof(TranslucentImage), typeof(PowerSpenderToggle));
		u.psBlurTrans = u.psScreen.GetComponent<TranslucentImage>();
		PowerSpenderToggle pst = u.psScreen.GetComponent<PowerSpenderToggle>();
		// The tab buttons call the toggle's SelectTM and SelectIL.
		u.tmButton = Btn("Thing Maker Button", u.psScreen, pst.SelectTM);
		u.ilButton = Btn("Idea Lister Button", u.psScreen, pst.SelectIL);
		pst.buttonTm = u.tmButton.GetComponent<Image>();
		pst.buttonIl = u.ilButton.GetComponent<Image>();
		pst.textTm = u.tmText = Tx("Text", u.tmButton, "Thing Maker");
		pst.textIl = u.ilText = Tx("Text", u.ilButton, "Idea Lister");
		pst.colorWhite = Color.white;
		pst.colorBg = plt.colorBg;
		// Each indicator sits inside its own Informer object together with a Dot; InformerControl
		// shows or hides that whole parent.
		u.tmIndicator = Tx("Indicator", UI("Thing Maker Informer", u.psScreen), "!");
		u.ilIndicator = Tx("Indicator", UI("Idea Lister Informer", u.psScreen), "!");
		UI("Dot", u.tmIndicator.transform.parent, typeof(Image));
		UI("Dot", u.ilIndicator.transform.parent, typeof(Image));
		u.psLists = UI("Lists", u.psScreen);
		// The CanvasGroups on both lists supply the alpha Game.Show reads to name the open tab.
		u.tmContent = UI("Thing Maker", u.psLists, typeof(CanvasGroup));
		u.ilContent = UI("Idea Lister", u.psLists, typeof(CanvasGroup));
		// GameController also keeps the two list contents in statics.
		GameController.thingMakerContent = u.tmContent.gameObject;
		GameController.ideaListerContent = u.ilContent.gameObject;
		u.psTargetHitters = (RectTransform)Tx("Target Hitters", u.tmContent, "Target hitters").transform;
		u.psPowerGetters = (RectTransform)Tx("Power Getters", u.tmContent, "Power getters").transform;
		u.psNoThings = (RectTransform)Tx("No Things", u.tmContent, "No things yet").transform;
		u.psNoIdeas = (RectTransform)Tx("No Ideas", u.ilContent, "No ideas yet").transform;
		gc.holdResourcesRef.noThings = u.psNoThings.gameObject;
		gc.holdResourcesRef.noIdeas = u.psNoIdeas.gameObject;
		// Of the two empty-list notes, only No Things starts hidden.
		u.psNoThings.gameObject.SetActive(false);

		// The Thing Maker list: (name, title, cost, power per second, prefab; the booster unlocks the spud gun and potato launcher).
		HoldResources.thingMakerList = UI("Thing Maker List", u.tmContent);
		// Each tuple (name, title, cost, gain per second, prefab) becomes one row; e.g. Probetato
		// costs 100, gives 5 per second and spawns the probetato template when bought.
		foreach (var (n, title, cost, gain, prefab) in new (string, string, int, float, GameObject)[] {
			("ItemSolar", "Solar Panel", 10, 1, null), ("ItemProbetato", "Probetato", 100, 5, HoldPrefabs.probetato),
			("ItemPotatoPlant", "Potato Plant", 1000, 40, HoldPrefabs.potatoPlant), ("ItemTaterTower", "Tater Tower", 5000, 150, HoldPrefabs.taterTower),
			("ItemSpudGun", "Spud Gun", 20000, 400, HoldPrefabs.spudGun), ("ItemPotatoLauncher", "Potato Launcher", 50000, 900, HoldPrefabs.potatoLauncher),
			("ItemPlanetMasher", "Planet Masher", 200000, 3000, HoldPrefabs.planetMasher), ("ItemPotatank", "Potatank", 1000000, 12000, HoldPrefabs.potatank),
			("ItemTallPotato", "Tall Potato", 5000000, 50000, HoldPrefabs.tallPotato) })
		{
			// Each row is a copy of the item template under the list, so
			// HoldResources.UpdatePowerGain sees it as a child of thingMakerList.
			ItemData item = UnityEngine.Object.Instantiate(HoldPrefabs.uiItem, HoldResources.thingMakerList, false).GetComponent<ItemData>();
			item.name = n;
			item.cost = cost;
			item.powerGain = gain;
			item.prefab = prefab;
			// The spud gun and potato launcher rows start with conditionsMet false, so
			// ItemData.Start hides them.
			item.conditionsMet = n != "ItemSpudGun" && n != "ItemPotatoLauncher";
			item.transform.Find("Title").GetComponent<Text>().text = title;
			// Costs are formatted with grouping, e.g. "5,000 watts" for the Tater Tower under an
			// English culture.
			item.transform.Find("Cost").GetComponent<Text>().text = cost.ToString("n0") + " watts";
			item.transform.Find("Extra Info/Description").GetComponent<Text>().text = gain.ToString("n0") + " watts per second";
			// The icon field is "item" plus the row name after "Item"; e.g. ItemSolar reads
			// HoldPrefabs.itemSolar, a sprite Art made if none was set.
			item.transform.Find("Icon").GetComponent<Image>().sprite = (Sprite)typeof(HoldPrefabs).GetField("item" + n.Substring(4)).GetValue(gc.holdPrefabsRef);
		}
		HoldResearch.ideaList = UI("Idea Lister List", u.ilContent);
		// Only these two ideas start in the list. Each is a copy of the research template with the
		// idea's component added and named after its type, which is the name Game.Show prints.
		foreach (Type idea in new[] { typeof(EnterPlanetFour), typeof(EscapePlanetFour) })
		{
			GameObject o = UnityEngine.Object.Instantiate(HoldPrefabs.uiResearch, HoldResearch.ideaList, false);
			o.AddComponent(idea);
			o.name = idea.Name;
		}

		u.woScreen = UI("Word Outputter", canvas, typeof(TranslucentImage));
		u.woBlurTrans = u.woScreen.GetComponent<TranslucentImage>();
		u.woTitle = Tx("Title", u.woScreen, "Word Outputter");
		u.woContent = UI("Messages", u.woScreen);
		// Message List is where WordOutputter adds messages and where Game.Frame looks for new
		// ones.
		u.woVert = UI("Message List", u.woContent, typeof(VerticalLayoutGroup)).GetComponent<VerticalLayoutGroup>();
		// The marker whose LayoutElement minHeight WordOutputter.MarkerSize sets.
		u.woMarker = Tx("Marker", u.woContent, "", typeof(LayoutElement));
		u.woEmpties = UI("Empties", u.woContent);
		u.woNewMessages = UI("New Messages", u.woScreen);
		Tx("Text", u.woNewMessages, "New messages");

		u.informerScreen = UI("Informers", canvas);
		u.informers = u.informerScreen.gameObject;
		// Two informers, L and R, each an image button with Back and Arrow children, stored in
		// UIController's informerL and informerR.
		foreach (string side in new[] { "L", "R" })
		{
			RectTransform inf = UI("Informer " + side, u.informerScreen), b = UI("Button", inf, typeof(Image));
			UI("Back", b);
			UI("Arrow", b, typeof(Image));
			typeof(UIController).GetField("informer" + side).SetValue(u, inf);
		}

		u.settingsBg = UI("Settings Panel", canvas);
		u.settingsTitle = Tx("Title", u.settingsBg, "Settings");
		u.settingsContent = UI("Settings Content", u.settingsBg, typeof(Image), typeof(ScrollRect));
		u.settingsList = UI("Settings List", UI("Viewport", u.settingsContent), typeof(VerticalLayoutGroup));
		var texts = new List<Text>();
		// Eight rows, each a label plus a control. Toggle gets Off and On parts and a Button
		// calling gc.ToggleAutoSave, Slider gets a bar with a Slider, and every other kind gets a
		// labelled Image.
		foreach (var (n, kind) in new[] { ("Autosave", "Toggle"), ("Music", "Slider"), ("Sounds", "Slider"), ("Language", "Lang"), ("Restart", "Restart"), ("Credits", "Credits"), ("Map", "Map"), ("Exit", "Exit") })
		{
			RectTransform row = UI(n, u.settingsList, typeof(LayoutElement));
			texts.Add(Tx("Text", row, n, typeof(LayoutElement)));
			RectTransform c = kind == "Slider" ? Bar(kind, row, typeof(LayoutElement), typeof(Slider)) : UI(kind, row, typeof(LayoutElement), typeof(Image));
			if (kind == "Toggle")
			{
				UI("Off", c, typeof(Image), typeof(LayoutElement));
				UI("On", c, typeof(Image), typeof(LayoutElement));
				c.gameObject.AddComponent<Button>().onClick.AddListener(gc.ToggleAutoSave);
			}
			else if (kind != "Slider") Tx("Text", c, n);
		}
		// The row labels in order: Autosave, Music, Sounds, Language, Restart, Credits, Map, Exit.
		u.settingsText = texts.ToArray();
		u.settingsX = Tx("Close", u.settingsBg, "X");
		Btn("Close Button", u.settingsX.transform, opt.ToggleSettings);
		u.restartModal = Modal("Restart Modal", canvas);
		u.restartModal2 = Modal("Restart Modal 2", canvas);
		u.exitModal = Modal("Exit Modal", canvas);
		// The quit dialog is held by GameController; Game.Show reports it open or closed from
		// activeSelf.
		gc.quitModal = Modal("Quit Dialog", canvas).gameObject;
		RectTransform lang = UI("Language Canvas", canvas);
		Tx("Title", lang, "Language");
		u.settingsLang = UI("Languages", UI("Language Scroll", lang, typeof(ScrollRect)));
		UI("Back", lang, typeof(Image));
		u.langDoneBtn = UI("Done", lang);
		Tx("Text", u.langDoneBtn, "Done");
		lang.gameObject.SetActive(false);
		RectTransform creds = UI("Credits Canvas", canvas), holder;
		u.creditsCanvas = creds;
		Tx("Title", creds, "Credits");
		holder = UI("Credits Holder", creds, typeof(Image), typeof(ScrollRect));
		RectTransform vert = UI("Credits Vert", UI("Credits List", holder), typeof(VerticalLayoutGroup));
		u.cred1 = Tx("Credit 1", vert, "A game of potatoes in space", typeof(LayoutElement));
		u.cred2 = Tx("Credit 2", vert, "", typeof(LayoutElement));
		u.cred3 = Tx("Credit 3", vert, "", typeof(LayoutElement));
		Tx("Text", UI("Hide", creds), "Close");
		creds.gameObject.SetActive(false);
		// Hidden so it agrees with Options.settingsOpen starting false; the first ToggleSettings
		// call opens it.
		u.settingsBg.gameObject.SetActive(false);

		RectTransform effects = UI("Effects", canvas);
		gc.effectsCanvas = effects.gameObject;
		u.whiteFlash = UI("White Flash", effects, typeof(Image), typeof(CanvasGroup));
		gc.effectsWhiteFlash = u.whiteFlash.GetComponent<CanvasGroup>();
		// The white flash starts hidden.
		u.whiteFlash.gameObject.SetActive(false);
		gc.endingHold = UI("Ending Hold", canvas);
		gc.endingOne = HoldPrefabs.endingOne;
		// endBtn1 and endBtn2 are set into the UIController fields of those exact names.
		foreach (string n in new[] { "endBtn1", "endBtn2" })
		{
			RectTransform e = UI(n, gc.endingHold);
			UI("Back", e, typeof(Image));
			Tx("Text", e, "");
			typeof(UIController).GetField(n).SetValue(u, e);
		}
		// The plain fields left: an object named after the field.
		foreach (FieldInfo f in typeof(UIController).GetFields().Where(f => !f.IsStatic && f.GetValue(u) == null))
		{
			Type t = f.FieldType;
			// Text, RectTransform, Transform and GameObject fields get a new object named after
			// the field under the canvas; a field of any other type stays null.
			object v = t == typeof(Text) ? Tx(f.Name, canvas) : t == typeof(RectTransform) || t == typeof(Transform) ? UI(f.Name, canvas)
				: t == typeof(GameObject) ? UI(f.Name, canvas).gameObject : (object)null;
			if (v != null) f.SetValue(u, v);
		}
		// resizeCover is one of the fields the loop above creates, so this line must come after
		// it.
		u.resizeCover.SetActive(false);

		// The planet view: the four planets (the current one shown), their holds, the hopper, particles, cameras.
		Transform pv = Go("Planet View", null, Vector3.zero, 1).transform;
		GameController.planetViewTransform = pv;
		Transform pivot = Go("Planet One Pivot", pv, Vector3.zero, 1).transform;
		// Planet one has scale 6 and mass 2.725 and turns through PlanetRotate at speed 0.2.
		PhysicsObject one = Body("Planet One", pivot, "planetone", Vector3.zero, 6, 2.725f, typeof(SphereCollider), typeof(Planet), typeof(TrailRenderer), typeof(PlanetRotate));
		one.GetComponent<TrailRenderer>().enabled = false;
		one.GetComponent<PlanetRotate>().rotationSpeed = 0.2f;
		// Scale 10/6 under a parent of scale 6 gives the atmosphere a world scale of 10.
		Go("Atmosphere", one.transform, Vector3.zero, 10f / 6, typeof(SphereCollider), typeof(Atmosphere));
		Transform shadow = Go("Shadow Anchor", pivot, Vector3.zero, 1, typeof(CopyShadowRotation)).transform;
		// The booster sits under the pivot, 3 units below planet one's centre.
		gc.thePlanetBooster = Go("Planet Booster", pivot, new Vector3(0, -3, 0), 1);
		Transform parts = Go("Booster", gc.thePlanetBooster.transform, Vector3.zero, 1).transform;
		// Five parts: four struts shown, and a Flame at index 4 left inactive.
		for (int i = 0; i < 5; i++) Go(i < 4 ? "Strut " + i : "Flame", parts, Vector3.zero, 0.5f, typeof(MeshRenderer)).SetActive(i < 4);
		// Landed probes hang under the pivot; orbiting probes hang directly under the planet view.
		GameController.landedProbeHold = Go("Landed Probes", pivot, Vector3.zero, 1).transform;
		GameController.orbitingProbeHold = Go("Orbiting Probes", pv, Vector3.zero, 1).transform;
		PhysicsController.planetOnePv = one;
		// Planets two to four have scales 5, 7 and 8 and masses 2, 10 and 43.5, each with
		// OtherPlanet.
		PhysicsController.marsPV = Body("Planet Two", pv, "planettwo", Vector3.zero, 5, 2, typeof(SphereCollider), typeof(OtherPlanet));
		PhysicsController.neptunePV = Body("Planet Three", pv, "planetthree", Vector3.zero, 7, 10, typeof(SphereCollider), typeof(OtherPlanet));
		PhysicsObject four = PhysicsController.saturnPV = Body("Planet Four", pv, "planetfour", Vector3.zero, 8, 43.5f, typeof(SphereCollider), typeof(OtherPlanet));
		// Scale 14/8 under a planet of scale 8 gives the force field a world scale of 14;
		// ResearchEnterPlanetFour calls its DisableForceField.
		gc.holdResearchRef.forceField = Go("Force Field", four.transform, Vector3.zero, 14f / 8, typeof(SphereCollider), typeof(MeshRenderer), typeof(ForceField)).GetComponent<ForceField>();
		Go("Ring", four.transform, Vector3.zero, 2.2f, typeof(MeshRenderer), typeof(RingSpin)).GetComponent<RingSpin>().axis = new Vector3(0, 0.5f, 0);
		// Makes the six holds from planetTwoOrbitingProbeHold to planetFourLandedProbeHold by
		// field name; the orbiting ones are where ItemData.MakeThing places things bought on
		// planets two to four.
		foreach (string n in new[] { "Two", "Three", "Four" })
			foreach (string k in new[] { "Orbiting", "Landed" })
				typeof(GameController).GetField("planet" + n + k + "ProbeHold").SetValue(gc, Go("Planet " + n + " " + k + " Probes", pv, Vector3.zero, 1).transform);
		// "planetTwo", "planetThree" and "planetFour" select those bodies, and anything else
		// selects planet one; only the chosen body stays active.
		PhysicsObject current = planet == "planetTwo" ? PhysicsController.marsPV : planet == "planetThree" ? PhysicsController.neptunePV : planet == "planetFour" ? four : one;
		foreach (PhysicsObject p in new[] { one, PhysicsController.marsPV, PhysicsController.neptunePV, four }) p.gameObject.SetActive(p == current);
		// The hopper starts 21 units above the origin, with scale 0.5 and mass 1.
		PhysicsObject hopper = PhysicsController.hopper = Body("Hopper", pv, "hopper", new Vector3(0, 21, 0), 0.5f, 1, typeof(SphereCollider), typeof(TrailRenderer));
		CopyShadowRotation hopperShadow = Go("Hopper Shadow", hopper.transform, Vector3.zero, 1, typeof(CopyShadowRotation)).GetComponent<CopyShadowRotation>();
		hopper.gravSource = current;
		hopper.isDead = false;
		// Launched at the apoapsis speed of an orbit reaching down to 0.75 of the planet's scale.
		// For planet one that is 4.5, giving sqrt(2 × fixedDeltaTime × 200 × 2.725 × 4.5 / (21 ×
		// 25.5)), about 0.43 when fixedDeltaTime is 0.02.
		Launch(hopper, current, Speed(current.rb.mass, 21, current.transform.localScale.x * 0.75f));
		// The hopper is the only planet view body that Build adds to physObjects.
		PhysicsController.physObjects.Add(hopper);
		Transform particles = phc.particleHold = Go("Particles", pv, Vector3.zero, 1).transform;
		// Only the planet one puzzle carries HideOnStart; the others are made by field name and
		// switched off directly below.
		gc.planetOnePuzzle = Go("Planet One Puzzle", pv, Vector3.zero, 1, typeof(HideOnStart));
		foreach (string n in new[] { "planetTwoPuzzle", "planetThreePuzzle", "planetFourPuzzle", "solPuzzlePv", "solPuzzleSv" })
			typeof(GameController).GetField(n).SetValue(gc, Go(n, pv, Vector3.zero, 1));
		gc.planetTwoPuzzle.SetActive(false);
		gc.planetThreePuzzle.SetActive(false);
		gc.planetFourPuzzle.SetActive(false);
		gc.solPuzzlePv.SetActive(false);
		gc.solPuzzleSv.SetActive(false);

		// The system view: the sun at the origin, planet one and the other planets in orbit, the sun's potato hold.
		Transform sv = Go("System View", null, Vector3.zero, 1).transform;
		GameController.systemViewTransform = sv;
		// The sun and planet one SV are copies of the templates, given plain names after
		// instantiation.
		PhysicsController.sol = UnityEngine.Object.Instantiate(HoldPrefabs.sol, sv, false).GetComponent<PhysicsObject>();
		PhysicsController.sol.name = "Sol";
		PhysicsController.planetOneSV = UnityEngine.Object.Instantiate(HoldPrefabs.svPlanetOne, sv, false).GetComponent<PhysicsObject>();
		PhysicsController.planetOneSV.name = "Planet One SV";
		// Planet one SV comes first and is taken from its field as set above. Each other name is
		// instantiated from the HoldPrefabs field and stored in the PhysicsController field of the
		// same name. All of them orbit the sun and join physObjects; the sun itself is not added.
		foreach (string n in planets.Prepend("planetOneSV"))
		{
			FieldInfo f = typeof(PhysicsController).GetField(n);
			PhysicsObject p = (PhysicsObject)f.GetValue(null);
			if (n != "planetOneSV")
			{
				p = UnityEngine.Object.Instantiate((GameObject)typeof(HoldPrefabs).GetField(n).GetValue(null), sv, false).GetComponent<PhysicsObject>();
				p.name = char.ToUpper(n[0]) + n.Substring(1);
				f.SetValue(null, p);
			}
			p.gravSource = PhysicsController.sol;
			p.isDead = false;
			PhysicsController.physObjects.Add(p);
		}
		// Both shadow anchors copy the rotation of the Sun Pointer, the first child of planet one
		// SV, so CopyShadowRotation turns them with it.
		shadow.GetComponent<CopyShadowRotation>().target = hopperShadow.target = PhysicsController.planetOneSV.transform.GetChild(0);
		GameController.sunPotatoHold = Go("Sun Potato Hold", sv, Vector3.zero, 1).transform;
		Transform svParticles = phc.particleHoldSystemView = Go("System Particles", sv, Vector3.zero, 1).transform;
		// A pool of 20 inactive particles in each view's particle hold.
		foreach (Transform hold in new[] { particles, svParticles })
			for (int i = 0; i < 20; i++)
				Body("Particle", hold, "particle", Vector3.zero, 0.1f, 0.1f, typeof(Particle)).gameObject.SetActive(false);

		// The planet view camera anchor is at z −30 and the system view one at z −80; Game.Show
		// names the view from whether the planet anchor is active.
		GameController.pvCameraAnchor = Go("Planet Camera Anchor", pv, new Vector3(0, 0, -30), 1);
		GameController.svCameraAnchor = Go("System Camera Anchor", sv, new Vector3(0, 0, -80), 1);
		// For each view, makes a camera with Antialiasing and TranslucentImageSource plus a shadow
		// camera, stored in UIController's pvCam, pvCamTrans and pvShadCam fields and their sv
		// counterparts.
		foreach (string n in new[] { "pv", "sv" })
		{
			Transform anchor = (n == "pv" ? GameController.pvCameraAnchor : GameController.svCameraAnchor).transform;
			GameObject cam = Go(n + "Cam", anchor, Vector3.zero, 1, typeof(Camera), typeof(Antialiasing), typeof(TranslucentImageSource));
			typeof(UIController).GetField(n + "Cam").SetValue(u, cam.GetComponent<Camera>());
			typeof(UIController).GetField(n + "CamTrans").SetValue(u, cam.GetComponent<TranslucentImageSource>());
			typeof(UIController).GetField(n + "ShadCam").SetValue(u, Go(n + "ShadCam", anchor, Vector3.zero, 1, typeof(Camera)).GetComponent<Camera>());
		}
		// Layers go on last, so every object created in the two views, copies included, gets its
		// view's layer.
		Layer(pv, PV);
		Layer(sv, SV);
	}
}
