// The host plays the engine's part: it builds each scene from the game's classes, places the
// objects the game finds by name or path, sets the fields a scene sets in the editor, then passes
// on the player's actions, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lean;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Scene order sets Application.loadedLevel: menuPrincipal is 0, menuArma 1, missao1 2 and
	/// Preload3 3. LoadLevel(int) maps an index back through this array, and a name missing from it
	/// loads nothing and prints that it is not in the build.
	/// </summary>
	static readonly string[] Scenes = { "menuPrincipal", "menuArma", "missao1", "Preload3" };
	// Fields that start shown; every other panel, button or feedback starts hidden.
	static readonly HashSet<string> Shown = new HashSet<string> { "titulo", "botoesIniciaisUI", "botoesIniciais", "statusArma", "arma", "cameraPrincipal",
		"painelUpgradeCapTiro", "botaoUpgradeCapTiro", "painelUpgradeDano", "botaoUpgradeDano", "painelUpgradeZoom", "botaoUpgradeZoom", "jogador", "missao", "botaoOk", "bope" };
	/// <summary>
	/// Fields with these names get a template taken out of the scene by MakePrefab, so
	/// GameObject.Find cannot see it and Instantiate copies it.
	/// </summary>
	static readonly HashSet<string> Prefabs = new HashSet<string> { "inimigoMorto", "inimigoMortoSemAni", "soldados", "explosion" };
	// Left empty, as in the scenes: the code finds these itself, or an empty slot is meant.
	static readonly HashSet<string> Empty = new HashSet<string> { "inimigo3", "inimigo4", "inimigo5", "feedBackSemEnergia", "textoPrecoEnergiaInfinita" };
	/// <summary>
	/// Holds the behaviours created by the current Build so the last pass can fill every one of
	/// them; it is cleared at the start of each build.
	/// </summary>
	static readonly List<MonoBehaviour> added = new List<MonoBehaviour>();

	public static void Main()
	{
		// The loop ends at the end of input, or once Application.Quit sets Engine.Quit.
		Start("menuPrincipal");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>A new device: nothing saved; with a scene, that scene loaded and started.</summary>
	public static void Start(string scene = null)
	{
		// Reset also empties PlayerPrefs, which is what makes each Start a fresh device with no
		// progress, coins or purchases.
		Engine.Reset();
		Engine.Scenes = Scenes;
		// BuildScene must be set before any load, because LoadScene calls it to create the scene's
		// objects.
		Engine.BuildScene = Build;
		if (scene != null) Load(scene);
	}

	public static void Load(string scene)
	{
		Engine.LoadScene(scene);
		// One frame right after loading runs every Start before the first player action is read.
		Engine.Frame();
	}

	/// <summary>One player action, then a frame passes. An object's name may hold spaces ("Main Camera").</summary>
	public static void Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with '#' are skipped without a frame passing.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		if (w[0] == "prefs") {
			foreach (var p in PlayerPrefs.All) Console.WriteLine(p.Key + " = " + p.Value);
			return;
		}
		if (w[0] == "wait") {
			// Seconds become whole frames: wait 1 gives 1 / (1/64) = 64 frames, and wait 0.1 gives
			// 6.4, rounded to 6. Time scale does not change the count, only how far Time.time
			// moves per frame.
			for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.FrameTime); n > 0; n--) Engine.Frame();
			return;
		}
		// For press, every word after it is the object's name. Otherwise the name starts at word 1
		// (hit) or word 0 and grows a word at a time until an active object is found. For "hit
		// Main Camera inimigo", Find("Main") fails, then Find("Main Camera") succeeds with to = 3,
		// leaving "inimigo" as the tag.
		int from = w[0] == "press" || w[0] == "hit" ? 1 : 0, to = w[0] == "press" ? w.Length : from + 1;
		GameObject target = GameObject.Find(string.Join(' ', w[from..to]));
		while (target == null && w[0] != "press" && to < w.Length - 1) target = GameObject.Find(string.Join(' ', w[from..++to]));
		// && binds before ||, so except for press the name may not take the last word, which must
		// stay free for the message name or the tag.
		if (target == null || to == w.Length && w[0] != "press") {
			Console.WriteLine("no active object in: " + line);
			return;
		}
		// A pressed object without a Button does nothing, but still costs a frame.
		if (w[0] == "press") target.GetComponent<Button>()?.onClick.Invoke();
		else if (w[0] == "hit") target.SendMessage("OnTriggerEnter", new GameObject(w[to]) { tag = w[to] }.AddComponent<Collider>());
		else target.SendMessage(w[to], to + 1 < w.Length ? Argument(string.Join(' ', w[(to + 1)..])) : null);
		Engine.Frame();
	}

	static object Argument(string s)
	{
		// Tried in order: an integer, then a bool, then the name of an active object, passed as
		// its Transform so a receiver can answer the sender; anything else stays a string. "5"
		// gives 5 and "true" gives true.
		if (int.TryParse(s, out int i)) return i;
		if (bool.TryParse(s, out bool b)) return b;
		GameObject o = GameObject.Find(s);
		return o != null ? o.transform : (object)s;
	}

	static void Build(string scene)
	{
		added.Clear();
		// Every scene has the store under SniperHero/IAP, built first so the menus below can be
		// wired to it.
		var store = Add<StoreManager>("StoreManager", Obj("SniperHero", Obj("IAP")));
		if (scene == "menuPrincipal") {
			var menu = Add<menuPrincipal>("menuPrincipal");
			store.gerenciadorMenu = menu.gameObject;
			menu.storeManager = store.gameObject;
			menu.appodealVideo = Add<appodealVideo>("appodealVideo").gameObject;
			menu.fade = Add<fade>("fade", menu.gameObject).gameObject;
			menu.fade.SetActive(false);
			Add<LanguageIdentifier>("LanguageIdentifier").leanLocalization = Add<LeanLocalization>("LeanLocalization");
			// Fill runs only after the fields set by hand, because it leaves any non-null field
			// alone.
			Fill(menu);
			// Made after Fill(menu), which is what gives titulo and botoesIniciaisUI their
			// objects.
			Add<InitializerManager>("InitializerManager").gameObjects = new[] { menu.titulo, menu.botoesIniciaisUI };
		} else if (scene == "menuArma") {
			var menu = Add<menuArma>("menuArma");
			store.gerenciadorMenu = menu.gameObject;
			menu.storeManager = store.gameObject;
			menu.appodealVideo = Add<appodealVideo>("appodealVideo").gameObject;
			Transform canvas = Canvas(store);
			// Found by path under the Canvas even though the panel is hidden, because FindChild
			// also sees inactive children.
			menu.pacoteMaster = canvas.FindChild("PainelPacoteMaster").gameObject;
			store.textoPrecoMasterPack = canvas.FindChild("PainelPacoteMaster/Objects/Comprar/preco").GetComponent<Text>();
			Fill(menu);
			// escolherMissaoUI exists only after Fill(menu) above, so the map's buttons must be
			// made after it.
			GameObject botoes = Obj("botoes", menu.escolherMissaoUI);
			var mapa = menu.gameObject.AddComponent<MapaMundi>();
			mapa.cadeados = new[] { Obj("cadeadoMissao2", botoes), Obj("cadeadoMissao3", botoes) };
			// The lock for mission 2 hides once missaoAtual reaches 6, the value missao1 sets
			// below as missaoDesbloqueada; the lock for mission 3 needs 11.
			mapa.missoes = new[] { 6, 11 };
			var comandos = Add<gerenciadorComandosBotoes>("gerenciadorComandosBotoes");
			comandos.storeManager = store.transform;
			// Wired as a persistent call, so code that clears the button's listeners leaves it in
			// place.
			Obj("botaoMissao1", menu.capituloUI).AddComponent<Button>().onClick.AddPersistentListener(() => comandos.Recomecar("missao1"));
		} else if (scene == "missao1") {
			var comandos = Add<gerenciadorComandosBotoes>("gerenciadorComandosBotoes");
			store.gerenciadorMenu = comandos.gameObject;
			comandos.storeManager = store.transform;
			comandos.proximaMissao = comandos.missaoAtual = "missao1";
			Obj("botaoRecomecar", comandos.gameObject).AddComponent<Button>().onClick.AddPersistentListener(() => store.CallRestart(comandos.transform));
			var objetivos = Add<gerenciadorObjetivos>("Main Camera");
			// Two enemies in all, matching the two bosses made below.
			objetivos.inimigosTotais = 2;
			objetivos.missaoDesbloqueada = 6;
			objetivos.recompensa = 1000;
			Fill(objetivos);
			GameObject titulo = Obj("titulo", objetivos.recompensaMenu);
			for (int i = 1; i <= 5; i++) Obj("texto" + i, titulo);
			// Index 4 is texto5, the only one of the five that gets a Text.
			titulo.transform.GetChild(4).gameObject.AddComponent<Text>();
			var inicio = Add<iniciarMIssao>("iniciarMIssao");
			inicio.inimigo1 = Boss("inimigo1");
			inicio.inimigo2 = Boss("inimigo2");
			Fill(inicio);
			// inicio.controles exists only after Fill(inicio) just above, so this line must follow
			// it.
			comandos.controles = inicio.controles;
			var soldados = Add<instanciar_soldados>("instanciar_soldados");
			soldados.qtdLimite = 3;
			soldados.tempoInicial = 5;
			soldados.intervaloTempo = 10;
			var limite = Add<fimLimite2>("fimLimite2");
			limite.temExplosao = true;
			Fill(limite);
			// Both limits share one failure menu, the one Fill created under fimLimite2.
			Add<fimLimiteBope>("fimLimiteBope").menuFalha = limite.menuFalha;
			Add<OferecedorDeBalasExplosivas>("OferecedorDeBalasExplosivas").storeManager = store;
			Add<fade>("fade");
			Canvas(store);
		}
		// A last pass over every behaviour made here, including those never filled by hand; those
		// already filled stay as they are, because set fields are skipped.
		foreach (var b in added.ToList()) Fill(b);
	}

	static GameObject Boss(string name)
	{
		var boss = Add<danoBoss>(name);
		boss.vida = 3;
		// Hidden at build, so the boss's Awake and Start wait until the game shows it.
		boss.gameObject.SetActive(false);
		return boss.gameObject;
	}

	/// <summary>Canvas with both purchase panels, hidden, their Comprar wired to the market purchase.</summary>
	static Transform Canvas(StoreManager store)
	{
		GameObject canvas = Obj("Canvas");
		Panel(canvas, "PainelPacoteMaster", store.BuyMasterPack);
		Panel(canvas, "semEnergiaFeedBack", store.BuyInfiniteEnergy);
		return canvas.transform;
	}

	static void Panel(GameObject canvas, string name, UnityAction comprar)
	{
		var panel = Add<GerenciadorPainel>(name, canvas).gameObject;
		GameObject objects = Obj("Objects", panel);
		var buy = Obj("Comprar", objects).AddComponent<Button>();
		buy.onClick.AddPersistentListener(comprar);
		Obj("preco", buy.gameObject).AddComponent<Text>();
		Obj("Fechar", objects).AddComponent<Button>();
		// Hidden at build, so Find reaches its buttons only once the game shows the panel.
		panel.SetActive(false);
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		var o = new GameObject(name);
		// The new object starts as a root; setting its parent moves it from the roots into the
		// parent's children.
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static T Add<T>(string name, GameObject parent = null) where T : MonoBehaviour
	{
		var b = Obj(name, parent).AddComponent<T>();
		added.Add(b);
		return b;
	}

	/// <summary>
	/// Each empty field of the game's classes that only needs some object gets one named after it:
	/// a child (rows of ten bars under one), a text, a prefab outside the scene, a blank clip or texture.
	/// </summary>
	static void Fill(MonoBehaviour b)
	{
		// Only behaviours from StoreManager's assembly are filled.
		if (b.GetType().Assembly != typeof(StoreManager).Assembly) return;
		foreach (var f in b.GetType().GetFields()) {
			// Fields already set, or named in Empty, are left untouched.
			if (f.GetValue(b) != null || Empty.Contains(f.Name)) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(b, Prefabs.Contains(f.Name) ? Prefab(f.Name) : Part(b.gameObject, f.Name));
			else if (t == typeof(GameObject[])) {
				GameObject row = Obj(f.Name, b.gameObject);
				// A GameObject[] field gets a row: a child named after the field, holding ten
				// parts. A field x gives x/x1 to x/x10, each shown or hidden by Shown.
				f.SetValue(b, Enumerable.Range(1, 10).Select(i => Part(row, f.Name + i)).ToArray());
			} else if (t == typeof(Text)) f.SetValue(b, Obj(f.Name, b.gameObject).AddComponent<Text>());
			else if (t == typeof(AudioClip)) f.SetValue(b, new AudioClip { name = f.Name });
			else if (t == typeof(Texture2D)) f.SetValue(b, new Texture2D { name = f.Name });
		}
	}

	static GameObject Part(GameObject parent, string name)
	{
		GameObject o = Obj(name, parent);
		// Only names listed in Shown start active; every other part is hidden, so its Awake and
		// Start wait until the game shows it.
		o.SetActive(Shown.Contains(name));
		return o;
	}

	static GameObject Prefab(string name)
	{
		var o = new GameObject(name);
		Engine.MakePrefab(o);
		return o;
	}
}
