/*
 * Builds the objects of the three scenes in code, each through a builder that Register pairs with
 * the scene's name before Program loads the first scene. The helpers stack on each other: Child
 * makes a named child, ButtonOn, TextOn and WordText add UI parts to it, and Press wires a
 * button's onClick as a persistent listener, the way the inspector stores it. Prefabs are built
 * under an inactive holder in each scene and handed to the components that clone them. Object
 * names matter: Program looks buttons up by name, and the more-hints offers parse their names back
 * into enum values.
 */
using System.Collections.Generic;
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;
using pt.quartz.pieces.gui;
using pt.quartz.pieces.language;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.tutorials;
using pt.quartz.pieces.unityparams;
using pt.quartz.pieces.users;
using pt.quartz.pieces.windows;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, built as the scene files would hold them: objects, inspector values
/// and the events wired in the inspector. Prefabs lie under an inactive holder of their scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Program compares Application.loadedLevelName with GAME to decide whether to print the board.
	/// </summary>
	public const string MAIN = "Main", LEVELS = "Levels", GAME = "Game";

	/// <summary>
	/// Program.Symbol reads these names back from a piece's SpriteRenderer, so a fixed piece prints
	/// as # and a crusher as X; a renamed sprite would no longer be found in its table.
	/// </summary>
	private static readonly Sprite green = new Sprite("green"), yellow = new Sprite("yellow"), red = new Sprite("red"),
		empty = new Sprite("empty"), pieceFixed = new Sprite("fixed"), crusher = new Sprite("crusher");

	private static bool registered;

	public static void Register()
	{
		// A second call returns here, so the builders are never registered twice.
		if (registered)
			return;
		registered = true;
		// Each scene name is paired with the method that builds that scene's objects.
		Engine.RegisterScene(MAIN, BuildMain);
		Engine.RegisterScene(LEVELS, BuildLevels);
		Engine.RegisterScene(GAME, BuildGame);
	}

	/// <summary>
	/// The first scene: the objects kept across scenes, then a menu with the play button.
	/// </summary>
	private static void BuildMain()
	{
		// Objects kept across scenes hang here; MasterController's Awake keeps the first instance
		// with DontDestroyOnLoad and destroys later copies.
		GameObject controllers = new GameObject("Controllers");
		controllers.AddComponent<MultiLanguageSupport>();
		controllers.AddComponent<GlobalConfiguration>();
		GroupsUnlockmentGO groups = controllers.AddComponent<GroupsUnlockmentGO>();
		// The quantityOfLevels values rise 0, 8, 18, 28 with the group number, and group 4 alone
		// is also marked paid.
		groups.groupsUnlockment = new List<GroupUnlockment> {
			new GroupUnlockment { groupNumber = 1, quantityOfLevels = 0 },
			new GroupUnlockment { groupNumber = 2, quantityOfLevels = 8 },
			new GroupUnlockment { groupNumber = 3, quantityOfLevels = 18 },
			new GroupUnlockment { groupNumber = 4, quantityOfLevels = 28, paid = true } };
		controllers.AddComponent<LUserLogic>();
		controllers.AddComponent<AudioConfiguration>();
		controllers.AddComponent<AdsUnityAccess>();
		MasterController master = controllers.AddComponent<MasterController>();
		// FadeScreen gets no animator here, so FadeOut skips both triggers and only waits
		// fadeTime, 0.3 seconds, before calling back into the scene change.
		master.fadeScreen = Child("FadeScreen", controllers.transform);
		master.fadeScreen.AddComponent<FadeScreen>().fadeTime = 0.3f;

		GlobalMethods methods = new GameObject("Menu").AddComponent<GlobalMethods>();
		// Program's levels command finds and presses this button by its name, Play.
		Press(ButtonOn("Play", methods.transform), methods.FadeOutAndLoadLevels);
	}

	/// <summary>
	/// The levels screen, with an options window and the back key quitting the game.
	/// </summary>
	private static void BuildLevels()
	{
		// The holder is inactive, so the prefabs under it stay out of play and out of
		// GameObject.Find; only their clones are live.
		Transform prefabs = Prefabs();
		GameObject canvas = new GameObject("Canvas");
		GlobalMethods methods = canvas.AddComponent<GlobalMethods>();
		new GameObject("GameScene").AddComponent<GameScene>().levelParameterPrefab = LevelParameterPrefab(prefabs);

		// The word-key text and its Text component sit on one object: LevelsScreenGO sets the key
		// and arg per group, and Program reads the group's Text.
		GameObject groupPrefab = WordText("Group", prefabs, WordKey.GROUP_UNLOCKED).gameObject;
		LevelGO levelPrefab = ButtonOn("Level", prefabs).gameObject.AddComponent<LevelGO>();
		levelPrefab.button = levelPrefab.GetComponent<Button>();
		// The level's Image is the button's own image, so the sprite LevelGO.Configure sets is the
		// one the button shows.
		levelPrefab.image = levelPrefab.button.image;
		levelPrefab.numberTexts = TextOn(Child("Number", levelPrefab.transform));
		// Configure picks one of these by the level's StateLevel; Program prints that sprite name
		// after the level number.
		levelPrefab.stateLevelSprites = new List<StateLevelSprite> {
			new StateLevelSprite { stateLevel = StateLevel.LOCKED, sprite = new Sprite("locked") },
			new StateLevelSprite { stateLevel = StateLevel.UNLOCKED, sprite = new Sprite("unlocked") },
			new StateLevelSprite { stateLevel = StateLevel.PLAYED, sprite = new Sprite("played") } };
		GlobalMethods levelMethods = levelPrefab.gameObject.AddComponent<GlobalMethods>();
		// The argument is the prefab's own LevelGO; Instantiate remaps references inside the
		// cloned object, so each clone's button loads its own level through its own GlobalMethods.
		levelPrefab.button.onClick.AddPersistentListener<LevelGO>(levelMethods.FadeOutAndLoadGame, levelPrefab);

		LevelsScreenGO screen = Child("LevelsScreen", canvas.transform).AddComponent<LevelsScreenGO>();
		screen.prefabGroupGO = groupPrefab;
		screen.prefabLevelGO = levelPrefab.gameObject;
		// LevelsScreenGO looks up each group's state here to choose the word key of the group's
		// text.
		screen.stateGroupWordKeys = new List<StateGroupWordKey> {
			new StateGroupWordKey { stateGroup = StateGroup.LOCKED_PAID, wordKey = WordKey.GROUP_LOCKED_PAID },
			new StateGroupWordKey { stateGroup = StateGroup.LOCKED_PROGRESS, wordKey = WordKey.GROUP_LOCKED_PROGRESS },
			new StateGroupWordKey { stateGroup = StateGroup.UNLOCKED, wordKey = WordKey.GROUP_UNLOCKED } };

		GameObject options = Window("OptionsWindow", prefabs, WindowsID.OPTIONS);
		ConfigurationButton sound = ConfigurationButtonOn("Sound", options.transform, GlobalConfiguration.ConfigurationType.SOUND);
		// The sprite follows the setting's value: false shows "sound on", true shows "sound off";
		// Program prints that sprite name for every configuration button.
		sound.gameObject.AddComponent<ConfigurationButtonBool>().buttonsStates = new List<ButtonConfigStateBool> {
			new ButtonConfigStateBool { boolean = false, sprite = new Sprite("sound on") },
			new ButtonConfigStateBool { boolean = true, sprite = new Sprite("sound off") } };
		ConfigurationButton language = ConfigurationButtonOn("Language", options.transform, GlobalConfiguration.ConfigurationType.LANGUAGE);
		language.gameObject.AddComponent<ConfigurationButtonLanguage>().buttonsStates = new List<ButtonConfigStateLanguage> {
			new ButtonConfigStateLanguage { langauge = SystemLanguage.English, sprite = new Sprite("english") },
			new ButtonConfigStateLanguage { langauge = SystemLanguage.Portuguese, sprite = new Sprite("portuguese") } };
		// Program's reset command presses this button twice in a row; onConfirmation resets
		// progress, and onConfirmationWithDelay, with delay 0.5, loads the levels screen again.
		Button reset = ButtonOn("ResetProgress", options.transform);
		ButtonConfirmation confirmation = reset.gameObject.AddComponent<ButtonConfirmation>();
		confirmation.texts = WordText("Text", reset.transform, WordKey.RESET_PROGRESS);
		confirmation.normalWordKey = WordKey.RESET_PROGRESS;
		confirmation.confirmWordKey = WordKey.RESET_PROGRESS_CONFIRM;
		confirmation.normalColor = Color.white;
		confirmation.confirmColor = new Color(1, 0, 0);
		confirmation.delay = 0.5f;
		confirmation.onConfirmation.AddPersistentListener(methods.ResetUserProgress);
		confirmation.onConfirmationWithDelay.AddPersistentListener(methods.LoadLevels);
		Press(reset, confirmation.OnClick);

		MultipleWindowsController windows = Windows(canvas, prefabs, options);
		// ExchangeWindow takes the window's id as an int, which must match the windowsID that
		// Window gave the options window.
		Press(ButtonOn("Options", canvas.transform), windows.ExchangeWindow, (int)WindowsID.OPTIONS);
		Music(canvas);
		// On this screen the back key leads to QuitGame; Program's back command reaches it by
		// pressing Escape.
		canvas.AddComponent<BackButtonAction>().onEscape.AddPersistentListener(methods.QuitGame);
	}

	/// <summary>
	/// The game scene: GameController with its board, hints, ads after a game, the windows, the
	/// hints text and the back key returning to the levels screen.
	/// </summary>
	private static void BuildGame()
	{
		Transform prefabs = Prefabs();
		GameObject canvas = new GameObject("Canvas");
		GlobalMethods methods = canvas.AddComponent<GlobalMethods>();
		new GameObject("GameScene").AddComponent<GameScene>().levelParameterPrefab = LevelParameterPrefab(prefabs);
		new GameObject("HintsManager").AddComponent<HintsManager>();
		GameObject ads = new GameObject("Ads");
		ads.AddComponent<AdsManager>();
		AdsAfterGame adsAfterGame = ads.AddComponent<AdsAfterGame>();
		adsAfterGame.minutesBetweenAds = 2;
		adsAfterGame.minutesToIncrease = 1;
		adsAfterGame.maxAdsPerDay = 5;
		adsAfterGame.allowsSkipping = true;

		GameObject piecePrefab = Child("Piece", prefabs);
		// The SpriteRenderer is added before PieceGO; Program.Symbol reads a piece's kind from its
		// sprite name and its direction from its z rotation.
		piecePrefab.AddComponent<SpriteRenderer>();
		PieceGO pieceGO = piecePrefab.AddComponent<PieceGO>();
		pieceGO.speed = 10;
		pieceGO.hintColor = new Color(1, 1, 0.5f);
		// The board prefab that GameController clones; it carries the piece prefab and all six
		// sprites, the empty space included.
		BoardGO board = Child("Board", prefabs).AddComponent<BoardGO>();
		board.pieceScale = 0.9f;
		board.boardGODim = 5;
		board.prefabPieceGO = piecePrefab;
		board.spriteGreenPiece = green;
		board.spriteYellowPiece = yellow;
		board.spriteRedPiece = red;
		board.spriteEmptySpace = empty;
		board.spritePieceFixed = pieceFixed;
		board.spriteCrusher = crusher;
		// Each piece move plays the board's AudioSource, and AudioConfigureMe ties that source to
		// the SOUND setting.
		AudioSource moveSound = board.gameObject.AddComponent<AudioSource>();
		board.gameObject.AddComponent<AudioConfigureMe>().type = GlobalConfiguration.ConfigurationType.SOUND;
		board.onPieceMove.AddPersistentListener(moveSound.Play);

		GameController controller = new GameObject("GameController").AddComponent<GameController>();
		controller.prefabBoardGO = board.gameObject;

		// "Levels" is the name of a button in both windows and "Restart" names one here and one on
		// the canvas, so a lookup by name alone can hit either.
		GameObject won = Window("WonWindow", prefabs, WindowsID.WON);
		Press(ButtonOn("Levels", won.transform), methods.FadeOutAndLoadLevels);
		GameObject lost = Window("LostWindow", prefabs, WindowsID.LOST);
		Press(ButtonOn("Restart", lost.transform), controller.Restart);
		Press(ButtonOn("Levels", lost.transform), methods.FadeOutAndLoadLevels);
		GameObject moreHints = MoreHintsWindow(prefabs);

		Button hint = ButtonOn("Hint", canvas.transform);
		// The hint button's interactable state goes through this component, keyed by the source
		// string passed in the events below.
		MultipeSourceToChangeSelectableInteractable hintInteractable = hint.gameObject.AddComponent<MultipeSourceToChangeSelectableInteractable>();
		Press(hint, controller.Hint);
		Button restart = ButtonOn("Restart", canvas.transform);
		Press(restart, controller.Restart);
		MultipleWindowsController windows = Windows(canvas, prefabs, won, lost, moreHints);
		Button moreHintsButton = ButtonOn("MoreHints", canvas.transform);
		Press(moreHintsButton, windows.ExchangeWindow, (int)WindowsID.MORE_HINTS);
		windows.disableOnWindowsAtive = new List<Selectable> { hint, restart, moreHintsButton };

		// A won game opens the WON window and then calls AdsAfterGame.ShowAd, in that order; a
		// lost game opens the LOST window.
		controller.onGameWon.AddPersistentListener<int>(windows.ExchangeWindow, (int)WindowsID.WON);
		controller.onGameWon.AddPersistentListener(adsAfterGame.ShowAd);
		controller.onGameLost.AddPersistentListener<int>(windows.ExchangeWindow, (int)WindowsID.LOST);
		// While a hint is on, the source "hint" makes the hint button unpressable, so Program's
		// Press refuses it; disabling the hint gives the button back.
		controller.onEnableHint.AddPersistentListener<string>(hintInteractable.ChangeInteractableToFalse, "hint");
		controller.onDisableHint.AddPersistentListener<string>(hintInteractable.ChangeInteractableToTrue, "hint");

		// Shows the hints left; on each HINTS_LEFT change the text reloads first, then
		// HintsChangeEffect runs with the HintsChange prefab.
		GameObject hints = Child("Hints", canvas.transform);
		TextOn(hints);
		hints.AddComponent<ConfigurationButton>();
		ConfigurationTexts hintsTexts = hints.AddComponent<ConfigurationTexts>();
		hintsTexts.type = GlobalConfiguration.ConfigurationType.HINTS_LEFT;
		HintsChangeEffect effect = hints.AddComponent<HintsChangeEffect>();
		GameObject numberEffect = Child("HintsChange", prefabs);
		TextOn(numberEffect);
		NumberEffect number = numberEffect.AddComponent<NumberEffect>();
		// The spawned number is green when positive and red when negative, and DestroyByTime
		// removes it after 1.5 seconds.
		number.positiveNumberColor = new Color(0, 1, 0);
		number.negativeNumberColor = new Color(1, 0, 0);
		numberEffect.AddComponent<DestroyByTime>().time = 1.5f;
		effect.hintsChangeEffectPrefab = numberEffect;
		UpdateConfigurationOnChange onHints = hints.AddComponent<UpdateConfigurationOnChange>();
		onHints.types.Add(GlobalConfiguration.ConfigurationType.HINTS_LEFT);
		onHints.updateMethod.AddPersistentListener(hintsTexts.LoadAndApplyConfiguration);
		onHints.updateMethod.AddPersistentListener(effect.OnConfigurationChange);

		TextsWordKey tutorialText = WordText("Tutorial", canvas.transform, WordKey.TUTORIAL_NONE);
		tutorialText.disableAutoConfig = true;
		TutorialTexts tutorial = tutorialText.gameObject.AddComponent<TutorialTexts>();
		tutorial.gc = controller;
		tutorial.wordsKeys = new List<TutorialTypeWordKey>();
		// Enum.Parse throws ArgumentException when WordKey lacks the name, so a TutorialType value
		// X needs a WordKey member TUTORIAL_X.
		foreach (TutorialType type in System.Enum.GetValues(typeof(TutorialType)))
			tutorial.wordsKeys.Add(new TutorialTypeWordKey { tutorialType = type, wordKey = (WordKey)System.Enum.Parse(typeof(WordKey), "TUTORIAL_" + type) });

		// Unlike the levels screen, the back key here fades out to the levels screen instead of
		// quitting.
		canvas.AddComponent<BackButtonAction>().onEscape.AddPersistentListener(methods.FadeOutAndLoadLevels);
		Music(canvas);
	}

	/// <summary>
	/// Each offer grants its hints once taken: a finished ad, or a press that rates or shares.
	/// </summary>
	private static GameObject MoreHintsWindow(Transform prefabs)
	{
		GameObject window = Window("MoreHintsWindow", prefabs, WindowsID.MORE_HINTS);
		MoreHintsWindow moreHints = window.AddComponent<MoreHintsWindow>();
		GlobalMethods methods = window.AddComponent<GlobalMethods>();

		Button ad = Offer(moreHints, GlobalConfigurations.TypeMoreHints.SEE_ADD);
		// The ad offer has its own AdsManager: its hints come from onAddCompleted, not from the
		// press, which only calls ShowAd with false.
		AdsManager adsManager = ad.gameObject.AddComponent<AdsManager>();
		adsManager.onAddCompleted.AddPersistentListener<int>(moreHints.GiveHints, (int)GlobalConfigurations.TypeMoreHints.SEE_ADD);
		Press(ad, adsManager.ShowAd, false);

		Button rate = Offer(moreHints, GlobalConfigurations.TypeMoreHints.RATE_GAME);
		// OpenURLAppType holds two store addresses, one for the free app and one for the paid one.
		rate.gameObject.AddComponent<OpenURL>();
		OpenURLAppType store = rate.gameObject.AddComponent<OpenURLAppType>();
		store.urlFreeApp = "market://details?id=pt.quartz.pieces";
		store.urlPaidApp = "market://details?id=pt.quartz.piecespaid";
		// Mark is added to onClick first, so a press sets the setting before the URL opens and
		// before the hints are granted below.
		Press(rate, methods.MarkGameAsRated);
		TakenOnce(rate, GlobalConfiguration.ConfigurationType.APP_RATED);

		Button facebook = Offer(moreHints, GlobalConfigurations.TypeMoreHints.SHARE_ON_FACEBOOK);
		facebook.gameObject.AddComponent<OpenURL>().url = "https://www.facebook.com/sharer/sharer.php?quote={0}";
		Press(facebook, methods.MarkSharedOnFacebook);
		TakenOnce(facebook, GlobalConfiguration.ConfigurationType.SHARED_FACEBOOK);

		Button twitter = Offer(moreHints, GlobalConfigurations.TypeMoreHints.SHARE_ON_TWITTER);
		twitter.gameObject.AddComponent<OpenURL>().url = "https://twitter.com/intent/tweet?text={0}";
		Press(twitter, methods.MarkSharedOnTwitter);
		TakenOnce(twitter, GlobalConfiguration.ConfigurationType.SHARED_TWITTER);

		// Both share addresses hold a {0}; these buttons get SHARE_MESSAGE as the word key of
		// their OpenURLParameterWordKey.
		foreach (Button share in new[] { facebook, twitter })
			share.gameObject.AddComponent<OpenURLParameterWordKey>().wordsKeys = new[] { WordKey.SHARE_MESSAGE };
		foreach (Button offer in new[] { rate, facebook, twitter })
		{
			// Added after the Mark call, so a press runs mark, open URL, then GiveHints; Program's
			// Offer prints Application.openedURL afterwards.
			offer.onClick.AddPersistentListener(offer.GetComponent<OpenURL>().OpenURLParameter);
			// The type is parsed back from the button's name, which Offer set from
			// type.ToString(): "RATE_GAME" gives TypeMoreHints.RATE_GAME, and a renamed button
			// makes Enum.Parse throw.
			offer.onClick.AddPersistentListener<int>(moreHints.GiveHints, (int)System.Enum.Parse(typeof(GlobalConfigurations.TypeMoreHints), offer.name));
		}
		return window;
	}

	/// <summary>
	/// Takes the offer off, its button no longer pressable, once its setting is true: when the
	/// window opens and when the setting changes.
	/// </summary>
	private static void TakenOnce(Button offer, GlobalConfiguration.ConfigurationType taken)
	{
		MultipeSourceToChangeSelectableInteractable interactable = offer.gameObject.AddComponent<MultipeSourceToChangeSelectableInteractable>();
		ConfigurationToAction toAction = offer.gameObject.AddComponent<ConfigurationToAction>();
		toAction.type = taken;
		// "True" is what bool.ToString gives for true, so only a true setting fires actionOnTrue.
		toAction.compareTo = "True";
		// The source "taken" keeps this switch apart from any other source that sets the button's
		// interactable state.
		toAction.actionOnTrue.AddPersistentListener<string>(interactable.ChangeInteractableToFalse, "taken");
		UpdateConfigurationOnChange onChange = offer.gameObject.AddComponent<UpdateConfigurationOnChange>();
		onChange.types.Add(taken);
		// Reapplies the comparison whenever the setting changes, so the press that sets it can
		// also take the offer off.
		onChange.updateMethod.AddPersistentListener(toAction.LoadAndApplyConfiguration);
	}

	/// <summary>
	/// An offer's button, named after its type, with its text showing the hints it grants.
	/// </summary>
	private static Button Offer(MoreHintsWindow window, GlobalConfigurations.TypeMoreHints type)
	{
		// Its text key is MORE_HINTS_ plus the type, such as MORE_HINTS_SEE_ADD, and Enum.Parse
		// throws if WordKey lacks it.
		Button offer = ButtonOn(type.ToString(), window.transform);
		window.typeMoreHintsTexts.Add(new TypeMoreHintsTexts { typeMoreHints = type,
			textsWordKey = WordText("Text", offer.transform, (WordKey)System.Enum.Parse(typeof(WordKey), "MORE_HINTS_" + type)) });
		return offer;
	}

	private static MultipleWindowsController Windows(GameObject canvas, Transform prefabs, params GameObject[] windowPrefabs)
	{
		// The RectTransform replaces the canvas's plain Transform and must come before the cast
		// below, which would fail otherwise.
		canvas.AddComponent<RectTransform>();
		MultipleWindowsController windows = canvas.AddComponent<MultipleWindowsController>();
		windows.rectTransform = (RectTransform)canvas.transform;
		foreach (GameObject window in windowPrefabs)
			windows.prefabs.Add(new WindowsIDGameObject { windowsID = window.GetComponent<WindowController>().windowsID, gameObject = window });
		Button background = ButtonOn("WindowsBackground", prefabs);
		WindowsBackground windowsBackground = background.gameObject.AddComponent<WindowsBackground>();
		windowsBackground.image = background.image;
		// The background prefab's click goes to WindowsBackground.OnClick.
		Press(background, windowsBackground.OnClick);
		windows.windowsBackgroundPrefab = background.gameObject;
		return windows;
	}

	private static GameObject Window(string name, Transform prefabs, WindowsID id)
	{
		GameObject window = Child(name, prefabs);
		window.AddComponent<RectTransform>();
		WindowController controller = window.AddComponent<WindowController>();
		controller.windowsID = id;
		controller.timeToHide = 0.2f;
		return window;
	}

	private static void Music(GameObject canvas)
	{
		// The music starts as the scene is built, and AudioConfigureMe ties its source to the
		// MUSIC setting.
		canvas.AddComponent<AudioSource>().Play();
		canvas.AddComponent<AudioConfigureMe>().type = GlobalConfiguration.ConfigurationType.MUSIC;
	}

	private static GameObject LevelParameterPrefab(Transform prefabs)
	{
		GameObject levelParameter = Child("LevelParameter", prefabs);
		// Clones keep the tag, so every instance GameScene makes from this prefab carries
		// LEVEL_PARAMETER.
		levelParameter.tag = "LEVEL_PARAMETER";
		levelParameter.AddComponent<LevelParameter>();
		return levelParameter;
	}

	private static Transform Prefabs()
	{
		GameObject prefabs = new GameObject("Prefabs");
		// Everything under the holder is inactive in the hierarchy; each scene that needs prefabs
		// makes its own holder.
		prefabs.SetActive(false);
		return prefabs.transform;
	}

	private static GameObject Child(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		// With worldPositionStays false, the child keeps its local transform instead of being
		// adjusted to keep its world position.
		go.transform.SetParent(parent, false);
		return go;
	}

	public static Texts TextOn(GameObject go)
	{
		Texts texts = go.AddComponent<Texts>();
		// The single Text is textsUI[0], which Program reads for a level's number.
		texts.textsUI.Add(go.AddComponent<Text>());
		return texts;
	}

	/// <summary>
	/// A text shown through a WordKey, rewritten when the language changes.
	/// </summary>
	private static TextsWordKey WordText(string name, Transform parent, WordKey key)
	{
		GameObject go = Child(name, parent);
		TextOn(go);
		TextsWordKey texts = go.AddComponent<TextsWordKey>();
		texts.key = key;
		UpdateConfigurationOnChange onLanguage = go.AddComponent<UpdateConfigurationOnChange>();
		onLanguage.types.Add(GlobalConfiguration.ConfigurationType.LANGUAGE);
		// Rewrites the text through UpdateGO each time the LANGUAGE setting changes.
		onLanguage.updateMethod.AddPersistentListener(texts.UpdateGO);
		return texts;
	}

	private static Button ButtonOn(string name, Transform parent)
	{
		GameObject go = Child(name, parent);
		Button button = go.AddComponent<Button>();
		// Program reads this image's sprite name for configuration buttons, and LevelGO uses it
		// for its state sprite.
		button.image = go.AddComponent<Image>();
		return button;
	}

	private static ConfigurationButton ConfigurationButtonOn(string name, Transform parent, GlobalConfiguration.ConfigurationType type)
	{
		Button button = ButtonOn(name, parent);
		ConfigurationButton configurationButton = button.gameObject.AddComponent<ConfigurationButton>();
		configurationButton.type = type;
		configurationButton.buttonImage = button.image;
		Press(button, configurationButton.OnClick);
		// A press calls OnClick, and any change of the setting reloads the button through
		// LoadAndApplyConfiguration.
		UpdateConfigurationOnChange onChange = button.gameObject.AddComponent<UpdateConfigurationOnChange>();
		onChange.types.Add(type);
		onChange.updateMethod.AddPersistentListener(configurationButton.LoadAndApplyConfiguration);
		return configurationButton;
	}

	private static void Press(Button button, UnityAction call)
	{
		// Stored as a persistent listener, the way the inspector wires events.
		button.onClick.AddPersistentListener(call);
	}

	private static void Press<T>(Button button, UnityAction<T> call, T argument)
	{
		// The argument is stored with the listener and passed on each click, as with a window's id
		// for ExchangeWindow.
		button.onClick.AddPersistentListener(call, argument);
	}
}
