/*
 * Sizes and places every part of the game's UI from the screen's pixel size and DPI, and saves and
 * calls SoftRestart when the window size changes. Awake takes the language from a saved data file
 * or from the system language, classifies the device in SetPlatform, and derives type sizes,
 * margins and column sizes in SetLayout. The Set methods then each lay out one region from those
 * shared fields. The phone layout stacks a full-width screen above a bar at the bottom, while the
 * wide layout splits the screen into a left column, a middle area and a right column. Update polls
 * the screen size, and ResizeItem and ResizeResearch fit single list rows with the same fields.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Static fields are written while Awake runs and are shared with MmToPx,
/// DeviceDiagonalSizeInInches and any other reader, so a read before this component's Awake sees
/// defaults. The public scene references are serialized fields that the Set methods dereference
/// without null checks, so each one must be assigned.
/// </summary>
public class UIController : MonoBehaviour 
{	
	/// <summary>
	/// Cached once in SetPlatform from Screen.dpi and used by MmToPx for every millimetre-based
	/// size; if it is 0, each of those sizes computes to 0.
	/// </summary>
	public static float dpi;
	/// <summary>
	/// Working screen size. It starts as the raw pixel size, but SetLayout swaps the two values so
	/// the width is the short side on phones and the long side on tablets, so they can differ from
	/// Screen.width and Screen.height until the rotation happens.
	/// </summary>
	public static float screenWidth;
	public static float screenHeight;
	
	/// <summary>
	/// Width of one column. It is the whole working width in the phone layout, otherwise 90 mm
	/// (computer) or 50 mm (tablet) plus twice the clamped spare margin worked out in SetLayout.
	/// </summary>
	public static float sectionWidth;
	/// <summary>
	/// Height of the top block of the outer columns. It is computed only on the wide-layout path of
	/// SetLayout; phone paths keep whatever value it already had and do not read it.
	/// </summary>
	public static float sectionHeight;
	
	/// <summary>
	/// Font sizes in pixels, computed in SetLayout from millimetres so text keeps the same physical
	/// size on screens of different density.
	/// </summary>
	public int typeTiny;
	public int typeTitle;
	public int typeLarge;
	public int typeWatts;
	
	/// <summary>
	/// Height of the bar along the bottom of the phone layout, or of the block at the foot of the
	/// left column in the wide layout.
	/// </summary>
	public int kinetigenHeight;
	/// <summary>
	/// Inset between the bar's edges and its button and screens; the button's side is
	/// kinetigenHeight minus this twice.
	/// </summary>
	int kinetigenPadding;
	public int kinetigenButtonHeight;
	
	public RectTransform kinetigen;
	public RectTransform kinetigenButton;
	public RectTransform kinetigenScreen1;
	public RectTransform kinetigenScreen2;
	public RectTransform kinetigenScreen1B;
	public RectTransform kinetigenScreen2B;
	public RectTransform kinetigenGlare;
	public Text kinetigenBrand;
	public Text kinetigenModel;
	
	/// <summary>
	/// One thirtieth of the bar screens' height, set in SetKinetigen and shared statically.
	/// </summary>
	public static int walkerHeight;
	
	public RectTransform realityJumperButton;
	
	/// <summary>
	/// Horizontal margin used by nearly every Set method; SetLayout always ends by capping it at a
	/// tenth of the working width.
	/// </summary>
	public int sidePadding;
	/// <summary>
	/// Vertical margin from the top of a screen, set in SetLayout on both layouts.
	/// </summary>
	int topPadding;

	public RectTransform staticScreen;
	public Text staticDate;
	public Text staticSettings;
	public Text staticStatus;
	public Text staticPower;
	public Text staticUnits;
	public Text staticPerSecond;
	
	public RectTransform staticUpperline;
	public RectTransform staticUnderline;
	public RectTransform staticUnderlineWO;
	public RectTransform staticUnderlineIV;
	public RectTransform staticUnderlinePS;
	
	public RectTransform staticGlare;
	public RectTransform whiteFlash;
	
	public RectTransform staticScroller;
	public Text staticScrollerText;
	
	public RectTransform infoScreen;
	public RectTransform infoMask;
	public Text infoShip;
	public Text infoOrbit;
	public Text infoAtmosphere;
	public RectTransform atmosphereProgress;
	public Text infoInhabitants;
	public RectTransform infoInhabitantsProgress;
	public Text infoSun;
	public RectTransform infoSunProgress;
	
	public RectTransform plButton;
	public RectTransform spButton;
	
	public RectTransform psScreen;
	public RectTransform tmButton;
	public RectTransform ilButton;
	public Text psTitle;
	
	public Text tmText;
	public Text ilText;
	
	public RectTransform psLists;
	public RectTransform psMask;
	public RectTransform psListMask;
	
	public RectTransform tmContent;
	public RectTransform ilContent;
	
	public Text tmIndicator;
	public Text ilIndicator;
	
	public RectTransform psTargetHitters;
	public RectTransform psPowerGetters;
	public RectTransform psNoThings;
	public RectTransform psNoIdeas;
	
	public RectTransform woScreen;
	public Text woTitle;
	public RectTransform woUnderline;
	
	public RectTransform woMask;
	public RectTransform woListMask;
	public RectTransform woContent;
	public Transform woEmpties;
	public VerticalLayoutGroup woVert;

	public RectTransform woIndicator;
	public Text woMarker;
	public GameObject incomingMessagePoint;
	
	public RectTransform imageModal;
	
	public RectTransform woNewMessages;
	
	public RectTransform informerScreen;
	public RectTransform informerL;
	public RectTransform informerR;
	public Text informerWoTextL;
	public Text informerPsTextL;
	public Text informerWoTextR;
	public Text informerPsTextR;
	
	public RectTransform informerButtonL;
	public RectTransform informerButtonR;
	public RectTransform informerButtonCenterL;
	public RectTransform informerButtonCenterR;
	public RectTransform informerBootButtonL;
	public RectTransform informerBootButtonR;
	public RectTransform informerBootButtonCenterL;
	public RectTransform informerBootButtonCenterR;
	
	public RectTransform sideButtonL;
	public RectTransform sideButtonR;
	public RectTransform sideButtonCenterL;
	public RectTransform sideButtonCenterR;
	
	public Sprite uiSprite;
	/// <summary>
	/// Row height for the item and research lists: 5.1 times typeTiny, rounded, so 24-pixel tiny
	/// text gives 122-pixel rows.
	/// </summary>
	public static int itemHeight;
	/// <summary>
	/// Both informer sizes are overwritten in SetStaticScreen from typeTiny; these initial values
	/// apply only before that runs.
	/// </summary>
	public static int informerOpenSize = 3;
	public static int informerClosedSize = 1;
	public static int borderWidth = 1;
	
	public Text platformSpan;
	
	public GameObject informers;
	public RectTransform woTint;
	public RectTransform psTint;
	
	/// <summary>
	/// Set to "iOS", "Android" or "Computer" by SetPlatform. SetLayout may change it to
	/// "ComputerSmall", or to empty when a tablet layout does not fit. Many branches compare
	/// against these exact strings.
	/// </summary>
	public static string platStr;
	/// <summary>
	/// "Phone" or "Tablet" on mobile. It stays empty on computers until SetLayout turns a layout
	/// that is too narrow into "Phone", and an empty value takes the non-phone, non-tablet
	/// branches.
	/// </summary>
	public static string deviceStr;
	
	public GameObject altLayoutGaps;
	public GameObject altLayoutGaps2;
	public RectTransform kinetigenBottomGap;
	public RectTransform woBottomGap;
	public RectTransform leftGap;
	public RectTransform rightGap;
	
	public RectTransform tmUnderline;
	public RectTransform ilUnderline;
	
	public RectTransform tmEdge;
	public RectTransform plEdge;
	public RectTransform woEdge;
	public RectTransform ilEdge;
	
	public RectTransform staticEdge;
	public RectTransform kinetigenEdge;
	
	public RectTransform midGlare;
	public RectTransform rightGlare;
	
	public Camera pvCam;
	public Camera pvShadCam;
	public Camera svCam;
	public Camera svShadCam;
	
	public RectTransform settingsBg;
	public Text settingsTitle;
	public RectTransform settingsContent;
	public RectTransform settingsList;
	public Text[] settingsText;
	public Transform settingsLang;
	/// <summary>
	/// Aspect ratios of the bar glare's designed size, read in SetKinetigen just before the glare
	/// is resized; SetStaticScreen uses glareYAspect to keep the large glare's proportions.
	/// </summary>
	public float glareXAspect;
	public float glareYAspect;
	
	/// <summary>
	/// Copy of uiSprite with a one-pixel border on each side, rebuilt by SetLayout. Several Set
	/// methods assign it to images, so SetLayout must run before them.
	/// </summary>
	Sprite newSprite;
	/// <summary>
	/// Set when SetLayout turns a computer or tablet layout into the phone layout; Awake repeats
	/// SetLayout while it is true.
	/// </summary>
	bool tabletToPhone;
	
	/// <summary>
	/// Gap under the power readout in the wide layout, never less than twice typeTiny.
	/// </summary>
	float powerRectBottomPadding;
	
	public Transform restartModal;
	public Transform restartModal2;
	public Transform exitModal;
	
	/// <summary>
	/// Screen size last accepted as the layout size; Update treats any difference as a pending
	/// resize.
	/// </summary>
	float prevScreenWidth;
	float prevScreenHeight;
	
	public Text cred1;
	public Text cred2;
	public Text cred3;
	
	public Text lateCred1;
	public Text lateCred2;
	public Text lateCred3;
	
	public Transform creditsCanvas;
	public Text settingsX;
	
	public TranslucentImage psBlurTrans;
	public TranslucentImage woBlurTrans;
	
	public TranslucentImageSource pvCamTrans;
	public TranslucentImageSource svCamTrans;
	
	/// <summary>
	/// Seconds counted since a resize was confirmed; the save and restart fire when it reaches two.
	/// </summary>
	private float timeoutT = 0;
	/// <summary>
	/// Count of frames whose screen size differed from the accepted size; going past ten sets
	/// resize.
	/// </summary>
	private int resizeInt = 0;
	
	/// <summary>
	/// True once a size change has been seen for more than ten frames; it makes Update accumulate
	/// timeoutT.
	/// </summary>
	private bool resize = false;
	/// <summary>
	/// While set, HideResizeCover keeps the loading cover up and checks again later. Update sets it
	/// on every frame with a changed size.
	/// </summary>
	private bool keepResizeCover = false;
	
	public RectTransform endBtn1;
	public RectTransform endBtn2;

	public GameObject resizeCover;
	public Text loadingType;
	
	public RectTransform langDoneBtn;

	public GameObject largeLayoutEdgeGlares;

	public Font boldCondensed;
	public Font condensed;
	public Font russianCondensed;
	public Font russianCondensedBold;

	/// <summary>
	/// Whether blur effects may be used. SetPlatform sets it from the platform and, on Android,
	/// from the model list below.
	/// </summary>
	public bool blurAllowed = false;

	/// <summary>
	/// Model names compared exactly with SystemInfo.deviceModel on Android; only an exact match
	/// enables blur there.
	/// </summary>
	string[] blurWhiteList = new string[] {"iPodTouch6Gen", "iPhone7Plus", "iPhone7", "iPhoneSE1Gen", "iPhone6SPlus", "iPhone6S", "iPadPro10Inch1Gen", "iPadPro1Gen", "Google Pixel XL"};

	/// <summary>
	/// Set to true by HideResizeCover just before it starts the final hide.
	/// </summary>
	public bool seriouslyImHidingIt;

    /// <summary>
    /// Polls the screen size each frame. A change has to be seen on eleven frames before it counts,
    /// and then two more seconds pass before the save and soft restart. A size that keeps changing
    /// during that time therefore restarts once, at the size current when the timer runs out. The
    /// cover stays visible on every frame where the size differs.
    /// </summary>
    private void Update()
    {
		if (UnityEngine.Screen.width != prevScreenWidth || UnityEngine.Screen.height != prevScreenHeight)
		{
			// Not cleared when the size returns to the accepted one, so separate brief mismatches
			// add up across frames.
			resizeInt++;
			
			// While the size keeps differing, this trips on the eleventh such frame and again
			// every eleven frames after that, which only sets resize again while the timer runs.
			if (resizeInt > 10)
			{
				resize = true;
				resizeInt = 0;
			}
			
			// Shown on every mismatched frame; keepResizeCover stops a running HideResizeCover
			// from hiding it.
			resizeCover.SetActive(true);
			keepResizeCover = true;
			
			// The small computer layout has a floor of 570 by 700. Below 568 wide or 698 tall the
			// window is enlarged at once, keeping any side that is already larger, so 500 by 900
			// becomes 570 by 900. The save and restart then happen without waiting for the timer.
			if (platStr == "ComputerSmall") 
			{
				if (UnityEngine.Screen.width < 568 || UnityEngine.Screen.height < 698) 
				{
					int tempW = 570;
					int tempH = 700;
					
					if (UnityEngine.Screen.width > 570)
					{
						tempW = UnityEngine.Screen.width;
					}
					
					if (UnityEngine.Screen.height > 700)
					{
						tempH = UnityEngine.Screen.height;
					}
					
					Screen.SetResolution(tempW, tempH, false); 
					
					// Progress is written only when saving is enabled, and always before the
					// restart call.
					if (GameController.saveEnabled)
					{
						GameController.loadSaveFile.Save();
					}
					
					GameController.options.SoftRestart();					
				}
			}
		}
		
		// The timer starts on the frame resize is set and adds real frame time.
		if (resize)
		{
			timeoutT += Time.deltaTime;
		}
		
		// After two seconds, the current size becomes the accepted one, so the mismatch and the
		// frame counting stop until the next change.
		if (timeoutT >= 2f)
		{
			if (GameController.saveEnabled)
			{
				GameController.loadSaveFile.Save();
			}
			
			GameController.options.SoftRestart();
			
			timeoutT = 0f;
			prevScreenWidth = UnityEngine.Screen.width;
			prevScreenHeight = UnityEngine.Screen.height;
			resize = false;
		}
    }
	
	/// <summary>
	/// Runs the full layout once. The language is resolved first because several sizes depend on
	/// it: Spanish and German widen the phone minimum and Russian swaps fonts. Platform, layout,
	/// cameras and each region follow, in an order where later steps read values set by earlier
	/// ones.
	/// </summary>
	private void Awake()
	{
		// Saved data is read here only for the language. A missing file, or a
		// SerializationException, leaves data null and the system language is used; other
		// exceptions from opening or reading the file are not caught here.
		DataThings data = null;
		if (File.Exists(Application.persistentDataPath + "/dataThing.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// A SerializationBinder on the formatter decides which types the names in the stream
			// resolve to.
			bf.Binder = new DataThingsBinder();
			using (FileStream file = File.Open(Application.persistentDataPath + "/dataThing.dat", FileMode.Open))
			{
				// The as cast gives null when the file holds some other type, which takes the same
				// fallback as a failed read.
				try { data = bf.Deserialize(file) as DataThings; }
				catch (SerializationException) { }
			}
		}
		
		if (data != null)
		{
			// The code string and its index are copied together so they stay paired.
			Localise.language = data.language;
			Localise.languageInt = data.languageInt;
		}
		
		else
		{	
			// Maps the device language to a code and an index from 0 to 11; any language not
			// listed gets English, code ENG and index 0.
			switch (Application.systemLanguage.ToString())
			{
				case "English":
				Localise.language = "ENG";
				Localise.languageInt = 0;
				break;
				
				case "French":
				Localise.language = "FR";
				Localise.languageInt = 1;
				break;
				
				case "German":
				Localise.language = "GE";
				Localise.languageInt = 2;
				break;
				
				case "Spanish":
				Localise.language = "SP";
				Localise.languageInt = 3;
				break;
				
				case "Portuguese":
				Localise.language = "BP";
				Localise.languageInt = 4;
				break;
				
				case "Russian":
				Localise.language = "RU";
				Localise.languageInt = 5;
				break;
				
				case "Arabic":
				Localise.language = "AR";
				Localise.languageInt = 6;
				break;
				
				case "Turkish":
				Localise.language = "TK";
				Localise.languageInt = 7;
				break;
				
				case "ChineseTraditional":
				Localise.language = "TC";
				Localise.languageInt = 8;
				break;
				
				case "ChineseSimplified":
				Localise.language = "SC";
				Localise.languageInt = 9;
				break;
				
				case "Korean":
				Localise.language = "KO";
				Localise.languageInt = 10;
				break;
				
				case "Japanese":
				Localise.language = "JP";
				Localise.languageInt = 11;
				break;
				
				default:
				Localise.language = "ENG";
				Localise.languageInt = 0;
				break;
			}
		}
	
		// Baseline for Update, so the first frame does not see a change.
		prevScreenWidth = UnityEngine.Screen.width;
		prevScreenHeight = UnityEngine.Screen.height;
		
		SetPlatform();
		
		// When SetLayout turns the wide layout into the phone layout it sets tabletToPhone, and
		// this loop runs it again so the phone rules use the new deviceStr and platStr. On that
		// second pass deviceStr is "Phone", which clears the flag, so SetLayout runs at most
		// twice.
		do
		{
			SetLayout();
		}
		while (tabletToPhone);
		
		// Needs kinetigenHeight and the working screen height from SetLayout.
		SetCameras();
		
		// Order matters here. SetKinetigen sets glareYAspect for SetStaticScreen's glare.
		// SetStaticScreen sets informerOpenSize and the underline position that SetPowerSpender
		// reads. SetInfoScreen sets the infoShip font size that SetWordOutputter uses for the
		// title height.
		SetKinetigen();
		SetStaticScreen();
		SetInfoScreen();
		SetPowerSpender();
		SetWordOutputter();
		SetInformers();
		SetSettings();
		
		// If SetLayout scheduled a small-computer resize, keepResizeCover is already true and the
		// cover is left showing for the restart.
		if (!keepResizeCover)
		{
			StartCoroutine("HideResizeCover");
		}
	}
	
	/// <summary>
	/// Hides the cover only after 0.1 s passes with no new resize request. If keepResizeCover was
	/// set in the meantime, it is cleared and the check repeats, so the cover stays up while Update
	/// keeps seeing changes.
	/// </summary>
	IEnumerator HideResizeCover()
	{
		yield return new WaitForSeconds(0.1f);

		if (!keepResizeCover)
		{
			seriouslyImHidingIt = true;
			StartCoroutine("HideResizeCoverForReal");
		}
		
		else
		{
			keepResizeCover = false;
			StartCoroutine("HideResizeCover");
		}
	}
	
	/// <summary>
	/// Waits one more frame before hiding the cover.
	/// </summary>
	IEnumerator HideResizeCoverForReal()
	{
		yield return 0;
		resizeCover.SetActive(false);
	}
	
	/// <summary>
	/// Waits a frame, then enlarges a small computer window to at least 570 by 700, keeping any
	/// larger side, saves and soft-restarts; 600 by 650 becomes 600 by 700.
	/// </summary>
	IEnumerator ResizeNextFrame()
	{
		yield return 0;
		// Reads the working size fields rather than Screen.width and Screen.height; for
		// ComputerSmall those fields are never swapped.
		if (screenWidth < 568 || screenHeight < 698) 
		{
			int tempW = 570;
			int tempH = 700;

			if (screenWidth > 570)
			{
				tempW = Mathf.RoundToInt(screenWidth);
			}

			if (screenHeight > 700)
			{
				tempH = Mathf.RoundToInt(screenHeight);
			}
			
			Screen.SetResolution(tempW, tempH, false); 

			if (GameController.saveEnabled)
			{
				GameController.loadSaveFile.Save();
			}

			GameController.options.SoftRestart();

		}
	}
	
	/// <summary>
	/// Classifies the device. iOS is judged by the model name and Android by the diagonal size.
	/// Every other platform counts as a computer, with blur on, an editable ship name and
	/// antialiasing on both view cameras.
	/// </summary>
	void SetPlatform()
	{
		dpi = UnityEngine.Screen.dpi;
		
		// Cleared first so a value from an earlier run does not survive; the branches below set
		// them again.
		platStr = string.Empty;
		deviceStr = string.Empty;
		
		// Must be set before DeviceDiagonalSizeInInches is called, because it reads them.
		screenWidth = UnityEngine.Screen.width;
		screenHeight = UnityEngine.Screen.height;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			platStr = "iOS";
			
			// Any model name containing "iPad" is a tablet with blur off; phones keep
			// blurAllowed's current value.
			if (SystemInfo.deviceModel.IndexOf("iPad") > -1)
			{
				deviceStr = "Tablet";
				blurAllowed = false;
			}
			
			else
			{
				deviceStr = "Phone";
			}
		}
		
		else if (Application.platform == RuntimePlatform.Android) 
		{
			platStr = "Android";
			
			// Over seven inches counts as a tablet. For example, 1600 by 2560 pixels at 320 dpi is
			// 5 by 8 inches, about 9.4 diagonal, while 1080 by 1920 at 480 dpi is about 4.6.
			if (DeviceDiagonalSizeInInches() > 7f)
			{
				deviceStr = "Tablet";
				
				// Both Android branches apply the same rule: blur is off unless the exact model
				// name is in blurWhiteList.
				blurAllowed = false;

				string temp5 = SystemInfo.deviceModel;

				foreach (string tt in blurWhiteList)
				{
					if (tt == temp5)
					{
						blurAllowed = true;
					}
				}
			}
			
			else
			{
				deviceStr = "Phone";
				
				blurAllowed = false;

				string temp5 = SystemInfo.deviceModel;

				foreach (string tt in blurWhiteList)
				{
					if (tt == temp5)
					{
						blurAllowed = true;
					}
				}
			}
		}
		
		else
		{
			// deviceStr stays empty here; SetLayout gives computers the wide layout or turns them
			// into the phone layout.
			platStr = "Computer";

			blurAllowed = true;
			
			// These components are fetched without checks, so the ship name object and both
			// cameras must carry them.
			infoShip.gameObject.GetComponent<InputField>().interactable = true;
			pvCam.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
			svCam.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
		}
	}
	
	/// <summary>
	/// Derives every shared size. Type sizes come from millimetres per platform, orientation is
	/// locked per device class, and the column width is chosen. A wide layout that cannot fit three
	/// columns is turned into the phone layout with tabletToPhone set. Margins, bar height and the
	/// bordered sprite follow, and a small computer window under its floor schedules a resize.
	/// </summary>
	void SetLayout()
	{
		// At 326 dpi one millimetre is about 12.8 pixels, so the iOS typeTiny of 1.9 mm is about
		// 24 pixels and typeWatts of 5.8 mm is about 74.
		if (platStr != "Computer")
		{
			if (platStr == "iOS")
			{
				typeTiny = Mathf.RoundToInt(MmToPx (1.9f));
				typeTitle =  Mathf.RoundToInt(MmToPx (3.7f));
				typeLarge =  Mathf.RoundToInt(MmToPx (2.3f));
				typeWatts =  Mathf.RoundToInt(MmToPx (5.8f));
			}
			
			else 
			{
				typeTiny = Mathf.RoundToInt(MmToPx (2.1f));
				typeTitle =  Mathf.RoundToInt(MmToPx (4.1f));
				typeLarge =  Mathf.RoundToInt(MmToPx (2.6f));
				typeWatts =  Mathf.RoundToInt(MmToPx (7f));
			}
		}
		
		else
		{
			typeTiny = Mathf.RoundToInt(MmToPx (3.6f));
			typeTitle =  Mathf.RoundToInt(MmToPx (7f));
			typeLarge =  Mathf.RoundToInt(MmToPx (6f));
			typeWatts =  Mathf.RoundToInt(MmToPx (13f));
		}
		
		// ComputerSmall takes the mobile branch above because it is not "Computer", so its sizes
		// are replaced with the computer ones here.
		if (platStr == "ComputerSmall")
		{
			typeTiny = Mathf.RoundToInt(MmToPx (3.6f));
			typeTitle =  Mathf.RoundToInt(MmToPx (7f));
			typeLarge =  Mathf.RoundToInt(MmToPx (6f));
			typeWatts =  Mathf.RoundToInt(MmToPx (13f));
		}
		
		// Depends on typeTiny, so it has to follow the type sizes.
		itemHeight = Mathf.RoundToInt(typeTiny * 5.1f);
		
		// Phones are locked to portrait. If the working size is landscape it is swapped, so
		// screenWidth is the short side even before the rotation takes effect; ComputerSmall keeps
		// the window's own shape.
		if (deviceStr == "Phone")
		{
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
			
			if (UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.Portrait)
			{
				UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.Portrait;
			}
			
			if (screenWidth > screenHeight && platStr != "ComputerSmall")
			{
				if (UnityEngine.Screen.width > UnityEngine.Screen.height)
				{
					screenWidth = UnityEngine.Screen.height;
					screenHeight = UnityEngine.Screen.width;
				}
				
				else
				{
					screenHeight = UnityEngine.Screen.height;
					screenWidth = UnityEngine.Screen.width;
				}
			}
		}
		
		// Tablets allow only landscape. An Android tablet not yet in landscape is turned to
		// LandscapeLeft, and a portrait size is swapped so screenWidth is the long side.
		if (deviceStr == "Tablet") 
		{
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			
			if (UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeLeft && UnityEngine.Screen.orientation != UnityEngine.ScreenOrientation.LandscapeRight && platStr == "Android")
			{
				UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;
			}
			
			if (UnityEngine.Screen.width < UnityEngine.Screen.height)
			{
				screenWidth = UnityEngine.Screen.height;
				screenHeight = UnityEngine.Screen.width;
			}
		}
		
		// Phone: one screen-wide column, with the two tints placed one column width beyond the
		// left and right edges.
		if (deviceStr == "Phone")
		{
			tabletToPhone = false;
			sectionWidth = screenWidth;
			
			woTint.anchoredPosition = new Vector2(-sectionWidth, 0f); 
			psTint.anchoredPosition = new Vector2(sectionWidth, 0f); 
			
			TapController.tapEnabled = true;
			informers.SetActive(true);
		}
		
		else
		{
			// The wide layout needs three columns, each at least 90 mm on a computer or 50 mm on a
			// tablet. At 96 dpi, 90 mm is about 340 pixels, so a 1280-pixel window (427 per third)
			// fits, while a 900-pixel one (300 per third) becomes ComputerSmall.
			float temp1 = 90f;
			float temp2 = 50f;

			if (platStr == "Computer")
			{
				if (screenWidth / 3f < MmToPx (temp1))
				{
					// The rest of this pass still runs with the previous sectionWidth; Awake's
					// loop then reruns SetLayout with the phone rules.
					deviceStr = "Phone";
					platStr = "ComputerSmall";
					tabletToPhone = true;
				}
				
				else
				{
					sectionWidth = MmToPx (temp1);
					tabletToPhone = false;
				}
			}
			
			else
			{
				if (screenWidth / 3f < MmToPx (temp2))
				{
					deviceStr = "Phone";
					// A mobile tablet that is too narrow gets an empty platform name, so the
					// second pass takes the non-iOS type sizes and no iOS-only branch.
					platStr = string.Empty;
					tabletToPhone = true;
				}
				
				else
				{
					sectionWidth = MmToPx (temp2);
					tabletToPhone = false;
				}
			}
			
			// The margin is 3 mm plus half the spare room in each third, with the spare capped at
			// 2 mm (1.2 mm for Spanish), and the column widens by that spare on both sides. At 96
			// dpi and 1280 pixels the spare of 43 is capped to about 7.6 and rounded to 8. That
			// makes sidePadding 11 + 8 = 19 and sectionWidth about 356.
			sidePadding = Mathf.RoundToInt(MmToPx(3f));
			
			float temp3 = 2f;

			if (Localise.language == "SP")
			{
				temp3 = 1.2f;
			}

			float temp4 = (screenWidth / 3f - sectionWidth) / 2f;

			if (temp4 > MmToPx(temp3))
			{
				temp4 = MmToPx(temp3);
			}
			
			sidePadding += Mathf.RoundToInt(temp4);
			sectionWidth += Mathf.RoundToInt(temp4) * 2;
			
			// Continuing the 96 dpi computer example, typeTiny is 14 and typeWatts 49. Since 19 −
			// 9.8 = 9.2 is below 28, the gap becomes 28.
			if (sidePadding - typeWatts * 0.2f < typeTiny * 2f)
			{
				powerRectBottomPadding = Mathf.RoundToInt(typeTiny * 2);
			}
			
			else
			{
				powerRectBottomPadding = Mathf.RoundToInt(sidePadding - typeWatts * 0.2f);
			}
			
			// A quarter of the column, so 356 gives 89.
			kinetigenHeight =  Mathf.RoundToInt(sectionWidth / 4);
			
			// Stacks everything in the top block: margin, power gap, two large lines, seven tiny
			// lines at 1.2 spacing, the bar and one power line. With 19, 28, typeLarge 23,
			// typeTiny 14, 89 and typeWatts 49 this is 19 + 28 + 46 + 117.6 + 89 + 58.8, about
			// 358.
			sectionHeight = Mathf.RoundToInt(sidePadding + powerRectBottomPadding + typeLarge * 2 + typeTiny * 1.2f * 7 + kinetigenHeight + typeWatts * 1.2f);
			
			topPadding = Mathf.RoundToInt(MmToPx (3f));
			kinetigenPadding = Mathf.RoundToInt(MmToPx(4f));

			// The cap comes after sectionHeight, so that height uses the uncapped margin.
			if (sidePadding > screenWidth / 10)
			{
				sidePadding = Mathf.RoundToInt(screenWidth / 10);
			}

			// The informer strip is shown only in the phone layout.
			informers.SetActive(false);
			
			// The tints are offset by half the screen minus half a column, in opposite directions.
			woTint.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, 0f); 
			psTint.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, 0f); 
		}
		
		// Each tint is one column wide and the full working height in both layouts.
		woTint.sizeDelta = new Vector2(sectionWidth, screenHeight);
		psTint.sizeDelta = new Vector2(sectionWidth, screenHeight);
		
		platformSpan.text = SystemInfo.deviceModel;

		// Phone spacing in millimetres. The bar is capped at a sixth of the height, and if its
		// inset then exceeds a sixth of the bar (integer division), the inset shrinks and the
		// brand and model labels are hidden. With 1136 pixels of height at 326 dpi, the 231-pixel
		// bar becomes 189 and the 26-pixel inset stays under the cap of 31.
		if (deviceStr == "Phone")
		{
			kinetigenHeight =  Mathf.RoundToInt(MmToPx(18f));
			sidePadding = Mathf.RoundToInt(MmToPx(6.5f));
			topPadding = Mathf.RoundToInt(MmToPx(4.8f));
			kinetigenPadding = Mathf.RoundToInt(MmToPx(2f));
			
			if (platStr == "iOS")
			{
				topPadding = Mathf.RoundToInt(MmToPx(5.3f));
			}
			
			else
			{
				topPadding = Mathf.RoundToInt(MmToPx(6f));
			}
			
			if (kinetigenHeight > Mathf.RoundToInt(screenHeight / 6f))
			{
				kinetigenHeight = Mathf.RoundToInt(screenHeight / 6f);
				
				if (kinetigenPadding > Mathf.RoundToInt(kinetigenHeight / 6))
				{
					kinetigenPadding = Mathf.RoundToInt(kinetigenHeight / 6);
					kinetigenBrand.gameObject.SetActive(false);
					kinetigenModel.gameObject.SetActive(false);
				}
			}
			
			// The minimum content width is 41 mm, or 50 mm for Spanish or German. If the margins
			// leave less, they shrink to centre that width but stay at least 2.5 typeTiny. A
			// 640-pixel screen at 326 dpi needs 526, giving (640 − 526) / 2 = 57, which is raised
			// to 60 with typeTiny 24.
			float temp3 = Mathf.RoundToInt(MmToPx (41f));

			if (Localise.language == "SP" || Localise.language == "GE")
			{
				temp3 = Mathf.RoundToInt(MmToPx (50f));
			}

			if (screenWidth - sidePadding * 2 < temp3)
			{
				sidePadding = Mathf.RoundToInt((screenWidth - temp3) / 2f);
				
				if (sidePadding < Mathf.RoundToInt(typeTiny * 2.5f))
				{
					sidePadding = Mathf.RoundToInt(typeTiny * 2.5f);
				}
			}

			// Spanish always ends with a margin of two typeTiny, overriding the checks above.
			if (Localise.language == "SP")
			{
				sidePadding = Mathf.RoundToInt(typeTiny * 2);
			}
			
			// The small computer layout uses larger millimetre values and caps the bar at a fifth
			// of the height.
			if (platStr == "ComputerSmall")
			{
				kinetigenHeight = Mathf.RoundToInt(MmToPx(30f));
				sidePadding = Mathf.RoundToInt(MmToPx(13f)); 
				topPadding = Mathf.RoundToInt(MmToPx(9.8f));
				kinetigenPadding = Mathf.RoundToInt(MmToPx(4f));

				if (kinetigenHeight > Mathf.RoundToInt(screenHeight / 5f))
				{
					kinetigenHeight = Mathf.RoundToInt(screenHeight / 5f);
					
					if (kinetigenPadding > Mathf.RoundToInt(kinetigenHeight / 6))
					{
						kinetigenPadding = Mathf.RoundToInt(kinetigenHeight / 6);
						kinetigenBrand.gameObject.SetActive(false);
						kinetigenModel.gameObject.SetActive(false);
					}
				}
			}
		}

		// Tap input is on for the phone layout, ComputerSmall included, and off for the full
		// computer and tablet layouts.
		if (platStr == "Computer" || deviceStr == "Tablet")
		{
			TapController.tapEnabled = false;
		}

		else
		{
			TapController.tapEnabled = true;
		}

		// Final cap: no margin wider than a tenth of the working width.
		if (sidePadding > screenWidth / 10)
		{
			sidePadding = Mathf.RoundToInt(screenWidth / 10);
		}
		
		// Rebuilds the sprite from the same texture with a one-pixel border on each side, a centre
		// pivot, 100 pixels per unit and a full-rect mesh, so images using it can keep one-pixel
		// edges when stretched.
		Vector4 borders = new Vector4(borderWidth, borderWidth, borderWidth, borderWidth);
		Rect rec = new Rect(0f, 0f, uiSprite.texture.width, uiSprite.texture.height);
		newSprite = Sprite.Create(uiSprite.texture, rec, new Vector2(0.5f, 0.5f), 100f, 1, SpriteMeshType.FullRect, borders);
		
		// A small computer window below its 570 by 700 floor is enlarged on the next frame, and
		// the cover is kept up.
		if (platStr == "ComputerSmall")
		{
			if (screenWidth < 570 || screenHeight < 700)
			{
				StartCoroutine("ResizeNextFrame");
				keepResizeCover = true;
			}
		}
		
		loadingType.fontSize = typeTiny;
		
		// Accepted as the layout size, so Update does not restart for the size just laid out.
		prevScreenWidth = UnityEngine.Screen.width;
		prevScreenHeight = UnityEngine.Screen.height;
	}
	
	/// <summary>
	/// Phone only. It finds the world point at the right edge and the middle of the area above the
	/// bar, then sets each view camera's local y to its world y minus that point's y. With a
	/// 1136-pixel screen and a 189 bar, the target row is 947 / 2 + 189 = 662.5 pixels up.
	/// </summary>
	void SetCameras()
	{
		if (deviceStr == "Phone")
		{
			Vector3 pos = pvCam.ScreenToWorldPoint(new Vector3(pvCam.pixelWidth, (screenHeight - kinetigenHeight) / 2f + kinetigenHeight, pvCam.nearClipPlane));
			
			pvCam.transform.localPosition = new Vector3(pvCam.transform.localPosition.x, pvCam.transform.position.y - pos.y, pvCam.transform.localPosition.z);
			pvShadCam.transform.localPosition = new Vector3(pvShadCam.transform.localPosition.x, pvShadCam.transform.position.y - pos.y, pvShadCam.transform.localPosition.z); 
			
			// The second view's cameras copy the first view's positions.
			svCam.transform.localPosition = pvCam.transform.localPosition;
			svShadCam.transform.localPosition = pvShadCam.transform.localPosition;
		}
	}
	
	/// <summary>
	/// Sizes the bar, its square button, the jump button and the two screens on either side, and
	/// resizes its glare and edge.
	/// </summary>
	void SetKinetigen()
	{
		// The phone bar spans the width and is raised by its own height. In the wide layout it is
		// one column at the left, placed at screenHeight − sectionHeight + kinetigenHeight.
		if (deviceStr == "Phone")
		{
			kinetigen.sizeDelta = new Vector2(screenWidth, kinetigenHeight);
			kinetigen.anchoredPosition = new Vector2(kinetigen.anchoredPosition.x, kinetigenHeight);
		}
		
		else
		{
			kinetigen.sizeDelta = new Vector2(sectionWidth, kinetigenHeight);
			kinetigen.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, screenHeight - sectionHeight + kinetigenHeight);
		}
		
		// A bar of 89 with a 15-pixel inset gives a 59-pixel button.
		kinetigenButtonHeight = kinetigenHeight - kinetigenPadding * 2;
		
		kinetigenButton.sizeDelta = new Vector2(kinetigenButtonHeight, kinetigenButtonHeight);
		kinetigenButton.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(kinetigenButtonHeight, kinetigenButtonHeight);
		
		realityJumperButton.sizeDelta = kinetigenButton.sizeDelta;
		// Child 1 is four fifths of the button, using an integer fifth (59 − 11 = 48), and child 0
		// is two pixels larger, giving a one-pixel frame drawn with the bordered sprite.
		realityJumperButton.transform.GetChild(1).gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.RoundToInt(kinetigenButtonHeight - kinetigenButtonHeight / 5), Mathf.RoundToInt(kinetigenButtonHeight - kinetigenButtonHeight / 5));
		realityJumperButton.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.RoundToInt(kinetigenButtonHeight - kinetigenButtonHeight / 5) + 2, Mathf.RoundToInt(kinetigenButtonHeight - kinetigenButtonHeight / 5) + 2);
		realityJumperButton.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = newSprite;
		
		realityJumperButton.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTitle;
		// Sits one and a half buttons to the left, scaled to 80 percent.
		realityJumperButton.anchoredPosition = new Vector2(-(kinetigenButtonHeight * 1.5f), 0f);
		realityJumperButton.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		
		if (deviceStr == "Phone")
		{
			// Each screen takes half the width less twice the inset and half the button (integer
			// division). A 356 column with inset 15 and button 59 gives about 178 − 30 − 29,
			// roughly 119.
			kinetigenScreen1.sizeDelta = new Vector2(screenWidth / 2f - kinetigenPadding * 2 - kinetigenButtonHeight / 2, kinetigenButtonHeight);
		}
		
		else
		{
			kinetigenScreen1.sizeDelta = new Vector2(sectionWidth / 2f - kinetigenPadding * 2 - kinetigenButtonHeight / 2, kinetigenButtonHeight);
		}
		
		kinetigenScreen1.anchoredPosition = new Vector2(kinetigenPadding, kinetigenPadding);
		// The B screens copy their screens' size and position.
		kinetigenScreen1B.sizeDelta = kinetigenScreen1.sizeDelta;
		kinetigenScreen1B.anchoredPosition = kinetigenScreen1.anchoredPosition;
		
		kinetigenScreen2.sizeDelta = kinetigenScreen1.sizeDelta;
		kinetigenScreen2.anchoredPosition = new Vector2(-kinetigenPadding, kinetigenPadding);
		kinetigenScreen2B.sizeDelta = kinetigenScreen2.sizeDelta;
		kinetigenScreen2B.anchoredPosition = kinetigenScreen2.anchoredPosition;
		
		// A 59-pixel screen gives 59 / 30 ≈ 1.97, rounded to 2.
		walkerHeight = Mathf.RoundToInt(kinetigenScreen1.sizeDelta.y / 30f);
		
		kinetigenBrand.fontSize = typeTiny;
		kinetigenModel.fontSize = typeTiny;
		
		RectTransform temp1 = kinetigenBrand.gameObject.GetComponent<RectTransform>();
		RectTransform temp2 = kinetigenModel.gameObject.GetComponent<RectTransform>();
		
		temp1.anchoredPosition = new Vector2(kinetigenPadding, Mathf.RoundToInt(typeTiny * 0.1f));
		temp2.anchoredPosition = new Vector2(-kinetigenPadding, Mathf.RoundToInt(typeTiny * 0.1f));
		
		
		// Read before the next line resizes the glare; moving them after it would measure the new
		// size.
		glareXAspect = kinetigenGlare.sizeDelta.y / kinetigenGlare.sizeDelta.x;
		glareYAspect = kinetigenGlare.sizeDelta.x / kinetigenGlare.sizeDelta.y;
		
		kinetigenGlare.sizeDelta = new Vector2(sectionWidth, kinetigenHeight);
		
		// Glare and edge are moved down past the area above the bar, by the working height on
		// phones or by the top block on the wide layout.
		if (deviceStr == "Phone")
		{
			kinetigenGlare.anchoredPosition = new Vector2(0f, -(screenHeight - kinetigenHeight));
			kinetigenEdge.anchoredPosition = new Vector2(0f, -(screenHeight - kinetigenHeight));
		}
		
		else
		{
			kinetigenGlare.anchoredPosition = new Vector2(0f, -(sectionHeight - kinetigenHeight));
			kinetigenEdge.anchoredPosition = new Vector2(0f, -(sectionHeight - kinetigenHeight));
		}
	}
	
	/// <summary>
	/// Sizes the status screen: credits panels, informer sizes, the date, status and power readout,
	/// and their lines and glare. On the wide layout it also sets the column gaps, the edges of
	/// every region and the edge glares.
	/// </summary>
	void SetStaticScreen()
	{
		RectTransform temp1 = cred1.transform.parent.gameObject.GetComponent<RectTransform>();
		RectTransform temp2 = lateCred1.transform.parent.gameObject.GetComponent<RectTransform>();
		
		if (deviceStr == "Phone")
		{
			temp1.sizeDelta = new Vector2(screenWidth, screenHeight - kinetigenHeight);
			temp2.sizeDelta = new Vector2(screenWidth, screenHeight - kinetigenHeight);
			
		}
		
		else
		{
			temp1.sizeDelta = new Vector2(screenWidth - sectionWidth * 2, screenHeight);
			temp2.sizeDelta = new Vector2(screenWidth - sectionWidth * 2, screenHeight);
		}
		
		cred1.fontSize = typeTiny;
		cred2.fontSize = typeTiny;
		cred3.fontSize = typeTiny;
		
		lateCred1.fontSize = typeTiny;
		lateCred2.fontSize = typeTiny;
		lateCred3.fontSize = typeTiny;
		
		// Both depend on typeTiny. The closed size uses integer division before rounding, so
		// typeTiny 14 gives 28 and 28 / 3 = 9.
		informerOpenSize = Mathf.RoundToInt(typeTiny * 2);
		informerClosedSize = Mathf.RoundToInt(typeTiny * 2 / 3);
		
		// Phone: the status screen fills the area above the bar, and its status text uses the
		// condensed font, or the Russian one for RU. Wide: it takes the top block of the left
		// column and the scroller is hidden.
		if (deviceStr == "Phone")
		{
			staticScreen.sizeDelta = new Vector2(screenWidth, screenHeight - kinetigenHeight);
			
			staticStatus.font = condensed;
			
			if (Localise.language == "RU")
			{
				staticStatus.font = russianCondensed;
			}
		}
		
		else
		{
			staticScreen.sizeDelta = new Vector2(sectionWidth, sectionHeight - kinetigenHeight);
			staticScreen.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, 0f);
			staticScroller.gameObject.SetActive(false);
		}
		
		staticDate.fontSize = typeTiny;
		staticSettings.fontSize = typeTiny;
		staticStatus.fontSize = typeTiny;
		staticPower.fontSize = typeWatts;
		staticUnits.fontSize = typeTiny;
		staticPerSecond.fontSize = typeTiny;
		staticScrollerText.fontSize = typeTiny;
		
		RectTransform statW2 = staticSettings.transform.GetChild(0).gameObject.GetComponent<RectTransform>();
		
		// Touch area for the settings label: 23 mm wide and four tiny lines tall.
		statW2.sizeDelta = new Vector2(MmToPx(23f), typeTiny * 4);
		
		// Uses informerOpenSize, set a few lines above.
		staticScroller.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, informerOpenSize * 1.5f);
		staticScroller.anchoredPosition = new Vector2(0f, typeTiny * 2.3f);
		
		RectTransform statW = staticDate.gameObject.GetComponent<RectTransform>();
		// The date spans the width less one margin and sits half a margin in, slightly below half
		// the top padding.
		statW.sizeDelta = new Vector2(screenWidth - sidePadding, statW.sizeDelta.y);
		statW.anchoredPosition = new Vector2(-Mathf.RoundToInt(sidePadding / 2), -(Mathf.RoundToInt(topPadding * 0.5f) + Mathf.RoundToInt(typeTiny * 0.2f)));
		
		RectTransform statX = staticStatus.gameObject.GetComponent<RectTransform>();
		RectTransform statY = staticPower.gameObject.GetComponent<RectTransform>();
		RectTransform statZ = staticUnits.gameObject.GetComponent<RectTransform>();
		RectTransform actStatZ = staticPerSecond.gameObject.GetComponent<RectTransform>();
		
		// Phone: the power readout sits five tiny lines up, less a tenth of the power type size,
		// and the units line shares its width. Wide: it sits at powerRectBottomPadding.
		if (deviceStr == "Phone")
		{
			statX.sizeDelta = new Vector2(screenWidth - sidePadding, statX.sizeDelta.y);
			statX.anchoredPosition = new Vector2(Mathf.RoundToInt(sidePadding / 2), -(Mathf.RoundToInt(topPadding * 0.5f) + Mathf.RoundToInt(typeTiny * 0.2f)));
			
			statY.sizeDelta = new Vector2(screenWidth - sidePadding * 2, statY.sizeDelta.y);
			statY.anchoredPosition = new Vector2(sidePadding, typeTiny * 5 - typeWatts * 0.1f);
			
			statZ.sizeDelta = new Vector2(screenWidth - sidePadding * 2, statY.sizeDelta.y);
			statZ.anchoredPosition = new Vector2(sidePadding, typeTiny * 5);
			
			staticSettings.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-Mathf.RoundToInt(sidePadding / 2), -Mathf.RoundToInt(topPadding * 0.5f));
			
			whiteFlash.sizeDelta = new Vector2(screenWidth, screenHeight - kinetigenHeight);
		}
		
		else
		{
			statY.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, statY.sizeDelta.y);
			statY.anchoredPosition = new Vector2(sidePadding, powerRectBottomPadding);
			
			statZ.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, statY.sizeDelta.y);
			statZ.anchoredPosition = new Vector2(sidePadding, statY.anchoredPosition.y);
			
			staticDate.alignment = TextAnchor.UpperRight;
			
			// Wide: the settings label's x adds the middle area's width (screenWidth − 2 ×
			// sectionWidth) to the margin offset.
			staticSettings.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-sidePadding + (screenWidth - sectionWidth * 2f), -sidePadding);
		}
		
		// The per-second label copies the units label's size and height, mirrored to −sidePadding.
		actStatZ.sizeDelta = statZ.sizeDelta;
		actStatZ.anchoredPosition = new Vector2(-sidePadding, statZ.anchoredPosition.y);
		
		staticUpperline.sizeDelta = new Vector2(screenWidth - sidePadding,staticUpperline.sizeDelta.y);
		staticUnderline.sizeDelta = new Vector2(screenWidth - sidePadding * 2, staticUnderline.sizeDelta.y);
		
		// The upper line sits one top margin down and the underline two; the three region
		// underlines copy the underline so they line up.
		staticUpperline.anchoredPosition = new Vector2(staticUpperline.anchoredPosition.x, -topPadding);
		staticUnderline.anchoredPosition = new Vector2(staticUnderline.anchoredPosition.x, -(topPadding * 2));
		
		staticUnderlineWO.sizeDelta = staticUnderline.sizeDelta;
		staticUnderlineIV.sizeDelta = staticUnderline.sizeDelta;
		staticUnderlinePS.sizeDelta = staticUnderline.sizeDelta;
		
		staticUnderlineWO.anchoredPosition = staticUnderline.anchoredPosition;
		staticUnderlineIV.anchoredPosition = staticUnderline.anchoredPosition;
		staticUnderlinePS.anchoredPosition = staticUnderline.anchoredPosition;
		
		// Full-height glare keeping the bar glare's aspect. A 400 by 100 design gives glareYAspect
		// 4, so a 1136-pixel screen gets a 4544-pixel glare.
		staticGlare.sizeDelta = new Vector2(screenHeight * glareYAspect, screenHeight);
		
		// Wide only: shows the gaps and edge glares and places the gaps a column in from each
		// side. It also sizes the edge panels below the left top block, over the middle area, over
		// the right top block and below it, each shifted one pixel past the border.
		if (deviceStr != "Phone")
		{
			altLayoutGaps.SetActive(true);
			altLayoutGaps2.SetActive(true);
			largeLayoutEdgeGlares.SetActive(true);
			
			leftGap.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth, leftGap.anchoredPosition.y);
			rightGap.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth, rightGap.anchoredPosition.y);
	
			kinetigenBottomGap.sizeDelta = new Vector2(sectionWidth, 1f);
			kinetigenBottomGap.anchoredPosition = new Vector2(-screenWidth / 2f, -sectionHeight);
			woBottomGap.sizeDelta = new Vector2(sectionWidth, 1f);
			woBottomGap.anchoredPosition = new Vector2((screenWidth / 2), -sectionHeight);
			
			staticUpperline.sizeDelta = new Vector2(sectionWidth - sidePadding * 2,staticUpperline.sizeDelta.y);

			// Throughout, the header height is sidePadding plus 1.3 typeLarge on the computer
			// layout and plus 1.9 typeLarge on other wide layouts.
			if (platStr == "Computer")
			{
				staticUpperline.anchoredPosition = new Vector2(woUnderline.anchoredPosition.x, -Mathf.RoundToInt(sidePadding + typeLarge * 1.3f));
			}

			else
			{
				staticUpperline.anchoredPosition = new Vector2(woUnderline.anchoredPosition.x, -Mathf.RoundToInt(sidePadding + typeLarge * 1.9f));
			}
			
			// Hidden on the wide layout, but its position is still read by SetPowerSpender.
			staticUnderline.gameObject.SetActive(false);
			
			statW.sizeDelta = new Vector2(Mathf.RoundToInt(sectionWidth - sidePadding * 2), statX.sizeDelta.y);
			statX.sizeDelta = new Vector2(Mathf.RoundToInt(sectionWidth - sidePadding * 2), statX.sizeDelta.y);
			
			// A top-right pivot makes the date extend leftwards from the right margin.
			statW.pivot = new Vector2(1f, 1f);
			
			if (platStr == "Computer")
			{
				statW.anchoredPosition = new Vector2(-sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 1.4f + typeTiny * 0.3f));
				statX.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 1.4f + typeTiny * 0.3f));
			}

			else
			{
				statW.anchoredPosition = new Vector2(-sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 2f + typeTiny * 0.3f));
				statX.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 2f + typeTiny * 0.3f));
			}
			
			tmEdge.anchoredPosition = new Vector2(0f, -(sectionHeight + 1f));
			plEdge.anchoredPosition = new Vector2((sectionWidth + 1f), 0f);
			woEdge.anchoredPosition = new Vector2(screenWidth - sectionWidth, 0f);
			ilEdge.anchoredPosition = new Vector2(screenWidth - sectionWidth, -(sectionHeight + 1f));
			
			tmEdge.sizeDelta = new Vector2(sectionWidth, screenHeight - sectionHeight);
			plEdge.sizeDelta = new Vector2(screenWidth - sectionWidth * 2f, screenHeight);
			woEdge.sizeDelta = new Vector2(sectionWidth, sectionHeight);
			ilEdge.sizeDelta = new Vector2(sectionWidth, screenHeight - sectionHeight);
			
			staticEdge.sizeDelta = new Vector2(sectionWidth, sectionHeight - kinetigenHeight);
			kinetigenEdge.sizeDelta = new Vector2(sectionWidth, kinetigenHeight);
			
			midGlare.sizeDelta = new Vector2(screenHeight, screenHeight);
			rightGlare.sizeDelta = new Vector2(screenHeight, screenHeight);
			
			midGlare.anchoredPosition = new Vector2(sectionWidth, 0f);
			rightGlare.anchoredPosition = new Vector2(screenWidth - sectionWidth, 0f);
		}
	}
	
	/// <summary>
	/// Lays out the planet info. The ship name is a title, followed by the orbit, atmosphere,
	/// inhabitants and sun rows at 1.2 typeTiny steps, and the last three each get a progress bar a
	/// third of the content width on the same row. The two buttons are placed last.
	/// </summary>
	void SetInfoScreen()
	{
		// The mask is three working widths wide.
		infoMask.sizeDelta = new Vector2(screenWidth * 3, infoMask.sizeDelta.y);
		infoMask.anchoredPosition = new Vector2(0f, infoMask.anchoredPosition.y);
		
		infoShip.fontSize = typeTitle;
		RectTransform temp = infoShip.gameObject.GetComponent<RectTransform>();
		temp.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, infoShip.fontSize * 1.4f);
		temp.anchoredPosition = new Vector2(temp.anchoredPosition.x, -Mathf.RoundToInt(topPadding * 1f));
		
		infoOrbit.fontSize = typeTiny;
		RectTransform temp2 = infoOrbit.gameObject.GetComponent<RectTransform>();
		temp2.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, temp2.sizeDelta.y);
		// With topPadding 68 and typeTiny 24 this is 136 + 28.8 + 4.8 = 169.6, so the orbit row
		// starts 170 pixels down.
		temp2.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(topPadding * 2 + typeTiny * 1.2f + typeTiny * 0.2f));
		
		infoAtmosphere.fontSize = typeTiny;
		RectTransform temp3 = infoAtmosphere.gameObject.GetComponent<RectTransform>();
		temp3.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, temp3.sizeDelta.y);
		temp3.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(topPadding * 2 + typeTiny * 1.2f * 2f + typeTiny * 0.2f));
		
		atmosphereProgress.sizeDelta = new Vector2((sectionWidth - sidePadding * 2f) / 3f, typeTiny);
		atmosphereProgress.anchoredPosition = new Vector2(0f, temp3.anchoredPosition.y);
		
		// Looks up children by name. Find returns null for a missing name and the GetComponent
		// call then throws, so each progress bar needs "Background" and "Fill Area" children.
		Image temp4 = atmosphereProgress.transform.Find("Background").GetComponent<Image>();
		temp4.sprite = newSprite;
		
		Image temp5 = atmosphereProgress.transform.Find("Fill Area").GetChild(0).GetComponent<Image>();
		temp5.sprite = newSprite;
		
		infoInhabitants.fontSize = typeTiny;
		RectTransform temp6 = infoInhabitants.gameObject.GetComponent<RectTransform>();
		temp6.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, temp6.sizeDelta.y);
		temp6.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(topPadding * 2 + typeTiny * 1.2f * 3f + typeTiny * 0.2f));
		
		infoInhabitantsProgress.sizeDelta = new Vector2((sectionWidth - sidePadding * 2f) / 3f, typeTiny);
		infoInhabitantsProgress.anchoredPosition = new Vector2(0f, temp6.anchoredPosition.y);
		
		Image temp7 = infoInhabitantsProgress.transform.Find("Background").GetComponent<Image>();
		temp7.sprite = newSprite;
		
		Image temp8 = infoInhabitantsProgress.transform.Find("Fill Area").GetChild(0).GetComponent<Image>();
		temp8.sprite = newSprite;
		
		infoSun.fontSize = typeTiny;
		RectTransform temp9 = infoSun.gameObject.GetComponent<RectTransform>();
		temp9.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, temp9.sizeDelta.y);
		temp9.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(topPadding * 2 + typeTiny * 1.2f * 4f + typeTiny * 0.2f));
		
		infoSunProgress.sizeDelta = new Vector2((sectionWidth - sidePadding * 2f) / 3f, typeTiny);
		infoSunProgress.anchoredPosition = new Vector2(0f, temp9.anchoredPosition.y);
		
		Image temp10 = infoSunProgress.transform.Find("Background").GetComponent<Image>();
		temp10.sprite = newSprite;
		
		Image temp11 = infoSunProgress.transform.Find("Fill Area").GetChild(0).GetComponent<Image>();
		temp11.sprite = newSprite;
		
		Text temp12 = plButton.transform.GetChild(0).GetComponent<Text>();
		temp12.fontSize = typeLarge;
		Image temp13 = plButton.GetComponent<Image>();
		temp13.sprite = newSprite;
		
		Text temp14 = spButton.transform.GetChild(0).GetComponent<Text>();
		temp14.fontSize = typeLarge;
		Image temp15 = spButton.GetComponent<Image>();
		temp15.sprite = newSprite;
		
		// Phone: the two buttons sit side by side above the power readout, at 5 typeTiny + 1.1
		// typeWatts, each half the content width plus a pixel.
		if (deviceStr == "Phone")
		{
			plButton.sizeDelta = new Vector2((sectionWidth - sidePadding * 2) / 2f + 1f, typeLarge * 2.5f);
			plButton.anchoredPosition = new Vector2(sidePadding, typeTiny * 5 + typeWatts * 1.1f);
			
			spButton.sizeDelta = new Vector2((sectionWidth - sidePadding * 2) / 2f + 1f, typeLarge * 2.5f);
			spButton.anchoredPosition = new Vector2(-sidePadding, typeTiny * 5 + typeWatts * 1.1f);
			
			infoScreen.sizeDelta = new Vector2(sectionWidth, screenHeight - kinetigenHeight);
			
			// Phone bars are anchored at the top centre and shifted right by half the column less
			// the margin.
			atmosphereProgress.anchorMin = new Vector2(0.5f, 1f);
			atmosphereProgress.anchorMax = new Vector2(0.5f, 1f);
			atmosphereProgress.anchoredPosition = new Vector2((sectionWidth) / 2f - sidePadding, temp3.anchoredPosition.y);
			
			infoInhabitantsProgress.anchorMin = new Vector2(0.5f, 1f);
			infoInhabitantsProgress.anchorMax = new Vector2(0.5f, 1f);
			infoInhabitantsProgress.anchoredPosition = new Vector2((sectionWidth) / 2f - sidePadding, temp6.anchoredPosition.y);
			
			infoSunProgress.anchorMin = new Vector2(0.5f, 1f);
			infoSunProgress.anchorMax = new Vector2(0.5f, 1f);
			infoSunProgress.anchoredPosition = new Vector2((sectionWidth) / 2f - sidePadding, temp9.anchoredPosition.y);
		}
		
		else
		{
			// Wide: the buttons' container is moved three levels up while keeping its local
			// values, then the buttons are placed at the screen sides 13.5 mm up.
			Transform tempRoot = plButton.transform.parent.transform.parent.transform.parent.transform;
			plButton.transform.parent.transform.SetParent(tempRoot, false);
			
			plButton.sizeDelta = new Vector2((sectionWidth - sidePadding * 2) / 2f + 1f, typeLarge * 2.5f);
			plButton.anchoredPosition = new Vector2(screenWidth / 2f - plButton.sizeDelta.x, MmToPx(13.5f));
			
			spButton.sizeDelta = new Vector2((sectionWidth - sidePadding * 2) / 2f + 1f, typeLarge * 2.5f);
			spButton.anchoredPosition = new Vector2(-screenWidth / 2f + spButton.sizeDelta.x, MmToPx(13.5f));
			
			infoScreen.sizeDelta = new Vector2(sectionWidth, sectionHeight - kinetigenHeight);
			infoScreen.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, 0f);
			
			infoShip.alignment = TextAnchor.UpperLeft;
			temp.anchorMin = new Vector2(0f, 1f);
			temp.anchorMax = new Vector2(0f, 1f);
			temp.pivot = new Vector2(0f, 1f);
			// The title is aligned top left and lifted by a fifth of its font size, the same
			// offset used for the other wide titles.
			temp.anchoredPosition = new Vector2(sidePadding, -(sidePadding - infoShip.fontSize / 5));
		}
		
		// Wide: rows are anchored and pivoted top left below the header, one line lower than on
		// the phone, leaving the first line for the date and status placed in SetStaticScreen. The
		// bars are pivoted top right at the column width minus the margin.
		if (deviceStr != "Phone")
		{
			temp2.anchorMin = new Vector2(0f, 1f);
			temp2.anchorMax = new Vector2(0f, 1f);
			temp2.pivot = new Vector2(0f, 1f);
			
			if (platStr == "Computer")
			{
				temp2.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 1.4f + typeTiny * 1.2f * 2f + typeTiny * 0.2f));
			}

			else
			{
				temp2.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 2f + typeTiny * 1.2f * 2f + typeTiny * 0.2f));
			}
			
			temp3.anchorMin = new Vector2(0f, 1f);
			temp3.anchorMax = new Vector2(0f, 1f);
			temp3.pivot = new Vector2(0f, 1f);
			
			if (platStr == "Computer")
			{
				temp3.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 1.4f + typeTiny * 1.2f * 3f + typeTiny * 0.2f));
			}

			else
			{
				temp3.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 2f + typeTiny * 1.2f * 3f + typeTiny * 0.2f));
			}
			
			atmosphereProgress.anchorMin = new Vector2(0f, 1f);
			atmosphereProgress.anchorMax = new Vector2(0f, 1f);
			atmosphereProgress.pivot = new Vector2(1f, 1f);
			atmosphereProgress.anchoredPosition = new Vector2((sectionWidth) - sidePadding, temp3.anchoredPosition.y);
			
			temp6.anchorMin = new Vector2(0f, 1f);
			temp6.anchorMax = new Vector2(0f, 1f);
			temp6.pivot = new Vector2(0f, 1f);
			
			if (platStr == "Computer")
			{
				temp6.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 1.4f + typeTiny * 1.2f * 4f + typeTiny * 0.2f));
			}

			else
			{
				temp6.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 2f + typeTiny * 1.2f * 4f + typeTiny * 0.2f));
			}
			
			infoInhabitantsProgress.anchorMin = new Vector2(0f, 1f);
			infoInhabitantsProgress.anchorMax = new Vector2(0f, 1f);
			infoInhabitantsProgress.pivot = new Vector2(1f, 1f);
			infoInhabitantsProgress.anchoredPosition = new Vector2((sectionWidth) - sidePadding, temp6.anchoredPosition.y);

			
			temp9.anchorMin = new Vector2(0f, 1f);
			temp9.anchorMax = new Vector2(0f, 1f);
			temp9.pivot = new Vector2(0f, 1f);
			
			if (platStr == "Computer")
			{
				temp9.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 1.4f + typeTiny * 1.2f * 5f + typeTiny * 0.2f));
			}

			else
			{
				temp9.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(sidePadding + typeLarge * 2f + typeTiny * 1.2f * 5f + typeTiny * 0.2f));
			}
			
			infoSunProgress.anchorMin = new Vector2(0f, 1f);
			infoSunProgress.anchorMax = new Vector2(0f, 1f);
			infoSunProgress.pivot = new Vector2(1f, 1f);
			infoSunProgress.anchoredPosition = new Vector2((sectionWidth) - sidePadding, temp9.anchoredPosition.y);
		}
	}
	
	/// <summary>
	/// Lays out the spending screen: the title, the two tab buttons, the list headers and the empty
	/// notes. It then builds either the phone's sliding pages or the wide layout's two lists under
	/// the left and right columns.
	/// </summary>
	void SetPowerSpender()
	{
		psTitle.fontSize = typeTitle;
		RectTransform temp = psTitle.gameObject.GetComponent<RectTransform>();
		temp.anchoredPosition = new Vector2(temp.anchoredPosition.x, -Mathf.RoundToInt(topPadding * 1f));
		// Height runs from the title's top down to the static underline, which SetStaticScreen
		// placed at −2 topPadding; with topPadding 68 that is 68 pixels.
		temp.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, -(staticUnderline.anchoredPosition.y - temp.anchoredPosition.y));
		
		tmText.fontSize = typeLarge;
		tmButton.sizeDelta = new Vector2((sectionWidth - sidePadding * 2) / 2f + 1f, typeLarge * 2.5f);
		tmButton.anchoredPosition = new Vector2(sidePadding, typeTiny * 5 + typeWatts * 1.1f);
		
		Image temp3 = tmButton.GetComponent<Image>();
		temp3.sprite = newSprite;
		
		ilText.fontSize = typeLarge;
		ilButton.sizeDelta = new Vector2((sectionWidth - sidePadding * 2) / 2f + 1f, typeLarge * 2.5f);
		ilButton.anchoredPosition = new Vector2(-sidePadding, typeTiny * 5 + typeWatts * 1.1f);
		
		Image temp4 = ilButton.GetComponent<Image>();
		temp4.sprite = newSprite;
		
		psLists.sizeDelta = new Vector2(sectionWidth, screenHeight - kinetigenHeight);
		
		psTargetHitters.gameObject.GetComponent<Text>().fontSize = typeLarge;
		psPowerGetters.gameObject.GetComponent<Text>().fontSize = typeLarge;
		
		// Headers are half an item row tall.
		psTargetHitters.sizeDelta = new Vector2(psTargetHitters.sizeDelta.x, itemHeight / 2);
		psPowerGetters.sizeDelta = new Vector2(psPowerGetters.sizeDelta.x, itemHeight / 2);
		
		psNoThings.gameObject.GetComponent<Text>().fontSize = typeTiny;
		psNoIdeas.gameObject.GetComponent<Text>().fontSize = typeTiny;
		
		psNoThings.anchoredPosition = new Vector2(psNoThings.anchoredPosition.x, -typeLarge / 2);
		psNoIdeas.anchoredPosition = new Vector2(psNoIdeas.anchoredPosition.x, -typeLarge / 2);
		
		// Phone: the mask is three widths wide and moved one column right, and the lists fill the
		// space between the top margin and the buttons. With a 1136 height, bar 189, typeTiny 24,
		// typeWatts 74, typeLarge 30 and topPadding 68 this is 947 − (120 + 81.4 + 75) − 136,
		// about 535.
		if (deviceStr == "Phone")
		{
			psMask.sizeDelta = new Vector2(screenWidth * 3, psMask.sizeDelta.y);
			psScreen.sizeDelta = new Vector2(sectionWidth, screenHeight - kinetigenHeight);
			
			tmContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, screenHeight - kinetigenHeight - (typeTiny * 5 + typeWatts * 1.1f + typeLarge * 2.5f) - topPadding * 2);
			tmContent.anchoredPosition = new Vector2(tmContent.anchoredPosition.x, -topPadding * 2);
			psMask.anchoredPosition = new Vector2(sectionWidth, psMask.anchoredPosition.y);
			
			// The list mask's y is the content's top offset plus its height.
			psListMask.anchoredPosition = new Vector2(sectionWidth, (tmContent.anchoredPosition.y + tmContent.sizeDelta.y));
			ilContent.anchoredPosition = tmContent.anchoredPosition;
			
			tmIndicator.fontSize = typeTiny;
			ilIndicator.fontSize = typeTiny;
			
			// The badges are squares of informerOpenSize.
			tmIndicator.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(informerOpenSize, informerOpenSize);
			ilIndicator.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(informerOpenSize, informerOpenSize);

			tmIndicator.transform.parent.GetChild(1).gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(informerOpenSize, informerOpenSize);
			ilIndicator.transform.parent.GetChild(1).gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(informerOpenSize, informerOpenSize);
			
			tmIndicator.transform.parent.GetChild(1).gameObject.GetComponent<Image>().sprite = newSprite;
			ilIndicator.transform.parent.GetChild(1).gameObject.GetComponent<Image>().sprite = newSprite;
		}
		
		else
		{
			// Wide: the tab buttons become left-aligned titles over the two lists, with their
			// Image and Button disabled and their text white. The panel covers the whole screen
			// and the spending title is hidden.
			psTargetHitters.gameObject.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
			psPowerGetters.gameObject.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
			psNoThings.gameObject.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
			psNoIdeas.gameObject.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
			
			tmText.fontSize = typeTitle;
			ilText.fontSize = typeTitle;
			
			tmText.alignment = TextAnchor.UpperLeft;
			ilText.alignment = TextAnchor.UpperLeft;
			
			tmText.gameObject.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 1f);
			ilText.gameObject.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 1f);
			tmText.gameObject.GetComponent<RectTransform>().anchorMax = new Vector2(0f, 1f);
			ilText.gameObject.GetComponent<RectTransform>().anchorMax = new Vector2(0f, 1f);
			tmText.gameObject.GetComponent<RectTransform>().pivot = new Vector2(0f, 1f);
			ilText.gameObject.GetComponent<RectTransform>().pivot = new Vector2(0f, 1f);
			
			tmText.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(sectionWidth - sidePadding * 2, tmText.fontSize * 1.4f);
			ilText.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(sectionWidth - sidePadding * 2, ilText.fontSize * 1.4f);
			
			psTitle.gameObject.SetActive(false);
			
			psScreen.sizeDelta = new Vector2(screenWidth, screenHeight);
			
			if (platStr == "Computer")
			{
				tmContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, screenHeight - Mathf.RoundToInt(sectionHeight + sidePadding + typeLarge * 1.3f));
			}

			else
			{
				tmContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, screenHeight - Mathf.RoundToInt(sectionHeight + sidePadding + typeLarge * 1.9f));
			}
			
			// On the wide layout the mask is five widths wide, with no offset.
			psMask.sizeDelta = new Vector2(screenWidth * 5f, psMask.sizeDelta.y);
			
			psMask.anchoredPosition = new Vector2(0f, psMask.anchoredPosition.y);
			
			if (platStr == "Computer")
			{
				tmContent.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, -Mathf.RoundToInt(sectionHeight + sidePadding + typeLarge * 1.3f));
			}

			else
			{
				tmContent.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, -Mathf.RoundToInt(sectionHeight + sidePadding + typeLarge * 1.9f));
			}
			
			psListMask.anchoredPosition = new Vector2(0f, (tmContent.anchoredPosition.y + tmContent.sizeDelta.y));

			if (platStr == "Computer")
			{
				ilContent.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, -Mathf.RoundToInt(sectionHeight + sidePadding + typeLarge * 1.3f));
				
				tmButton.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, Mathf.RoundToInt(sidePadding + typeLarge * 1.3f));
				ilButton.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, Mathf.RoundToInt(sidePadding + typeLarge * 1.3f));
			}
			
			else
			{
				ilContent.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, -Mathf.RoundToInt(sectionHeight + sidePadding + typeLarge * 1.9f));
				
				tmButton.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, Mathf.RoundToInt(sidePadding + typeLarge * 1.9f));
				ilButton.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, Mathf.RoundToInt(sidePadding + typeLarge * 1.9f));
			}

			// The buttons are placed below the top block and the header, nudged by a fifth of the
			// font size like the other titles.
			tmButton.anchoredPosition = new Vector2(sidePadding, screenHeight - sectionHeight - tmButton.sizeDelta.y - (sidePadding - tmText.fontSize / 5));
			ilButton.anchoredPosition = new Vector2(-sidePadding, screenHeight - sectionHeight - ilButton.sizeDelta.y - (sidePadding - ilText.fontSize / 5));
			
			tmButton.gameObject.GetComponent<Image>().enabled = false;
			tmButton.gameObject.GetComponent<Button>().enabled = false;
			ilButton.gameObject.GetComponent<Image>().enabled = false;
			ilButton.gameObject.GetComponent<Button>().enabled = false;
			
			tmText.color = Color.white;
			ilText.color = Color.white;
			
			tmUnderline.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, tmUnderline.sizeDelta.y);
			ilUnderline.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, tmUnderline.sizeDelta.y);

			if (platStr == "Computer")
			{
				tmUnderline.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, -Mathf.RoundToInt(sidePadding + typeLarge * 1.3f + sectionHeight));
				ilUnderline.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, -Mathf.RoundToInt(sidePadding + typeLarge * 1.3f + sectionHeight));
			}

			else
			{
				tmUnderline.anchoredPosition = new Vector2(-screenWidth / 2f + sectionWidth / 2f, -Mathf.RoundToInt(sidePadding + typeLarge * 1.9f + sectionHeight));
				ilUnderline.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, -Mathf.RoundToInt(sidePadding + typeLarge * 1.9f + sectionHeight));
			}
		}
		
		// Both lists share one size; the list mask is three times the width and three times the
		// list height.
		ilContent.sizeDelta = tmContent.sizeDelta;
		psListMask.sizeDelta = new Vector2(screenWidth * 3f, tmContent.sizeDelta.y * 3f);
	}
	
	/// <summary>
	/// Lays out the message screen: title, underline, content list, indicator and new-messages
	/// button. Phone pages sit one column to the left, opposite the spending pages, and on the wide
	/// layout the screen is the right column's top block.
	/// </summary>
	void SetWordOutputter()
	{
		woTitle.fontSize = typeTitle;
		RectTransform temp = woTitle.gameObject.GetComponent<RectTransform>();
		// Height is taken from the infoShip font size, which SetInfoScreen set to typeTitle, so
		// that call must come first.
		temp.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, infoShip.fontSize * 1.4f);
		
		woUnderline.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, woUnderline.sizeDelta.y);
		
		woMask.sizeDelta = new Vector2(screenWidth * 3, woMask.sizeDelta.y);
		
		woIndicator.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, typeTiny);

		if (deviceStr == "Phone")
		{
			imageModal.sizeDelta = new Vector3(screenWidth, screenHeight - kinetigenHeight);
			
			woScreen.sizeDelta = new Vector2(sectionWidth, screenHeight - kinetigenHeight);

			temp.anchoredPosition = new Vector2(sidePadding, -Mathf.RoundToInt(topPadding * 1f));

			// Content fills from two top margins down to the power row at 5 typeTiny + 1.1
			// typeWatts.
			woContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, screenHeight - kinetigenHeight - (typeTiny * 5 + typeWatts * 1.1f) - topPadding * 2);
			woContent.anchoredPosition = new Vector2(woContent.anchoredPosition.x, -topPadding * 2);
			
			woMask.anchoredPosition = new Vector2(-sectionWidth, woMask.anchoredPosition.y);
			
			woListMask.anchoredPosition = new Vector2(-sectionWidth, (woContent.anchoredPosition.y + woContent.sizeDelta.y));
			
			woUnderline.anchoredPosition = new Vector2(woUnderline.anchoredPosition.x, typeTiny * 5 + typeWatts * 1.1f);
			
			woIndicator.anchoredPosition = new Vector2(0f, typeTiny * 5 + typeWatts * 1.1f);
			
			woMarker.fontSize = typeTiny;
			woMarker.gameObject.GetComponent<LayoutElement>().minHeight = typeLarge * 1.5f;
		}
		
		else
		{
			imageModal.sizeDelta = new Vector3(screenWidth, screenHeight);
			
			woTitle.alignment = TextAnchor.UpperLeft;
			woScreen.sizeDelta = new Vector2(sectionWidth, sectionHeight);
			woScreen.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, woScreen.anchoredPosition.y);
			temp.anchoredPosition = new Vector2(sidePadding, -(sidePadding - woTitle.fontSize / 5));
			
			if (platStr == "Computer")
			{
				woContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, sectionHeight - Mathf.RoundToInt(sidePadding + typeLarge * 1.3f));
				woContent.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, -Mathf.RoundToInt(sidePadding + typeLarge * 1.3f));
			}

			else
			{
				woContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, sectionHeight - Mathf.RoundToInt(sidePadding + typeLarge * 1.9f));
				woContent.anchoredPosition = new Vector2(screenWidth / 2f - sectionWidth / 2f, -Mathf.RoundToInt(sidePadding + typeLarge * 1.9f));
			}

			woMask.anchoredPosition = new Vector2(sectionWidth, woMask.anchoredPosition.y);
			woListMask.anchoredPosition = new Vector2(sectionWidth, (woContent.anchoredPosition.y + woContent.sizeDelta.y));

			if (platStr == "Computer")
			{
				woUnderline.anchoredPosition = new Vector2(woUnderline.anchoredPosition.x, sectionHeight - Mathf.RoundToInt(sidePadding + typeLarge * 1.3f));
			}

			else
			{
				woUnderline.anchoredPosition = new Vector2(woUnderline.anchoredPosition.x, sectionHeight - Mathf.RoundToInt(sidePadding + typeLarge * 1.9f));
			}

			woIndicator.anchoredPosition = new Vector2(0f, sidePadding);
		}
		
		// Each placeholder text under woEmpties gets the tiny size; every child must carry a Text.
		foreach (Transform child in woEmpties)
		{
			Text emptyText = child.GetComponent<Text>();
			emptyText.fontSize = typeTiny;
		}
		
		// Bottom padding grows with the screen class: 2 mm on phones (4 on ComputerSmall), 6 on
		// tablets and 8 on computers, where deviceStr is empty.
		woVert.spacing = MmToPx(2f);
		if (deviceStr == "Phone")
		{
			woVert.padding = new RectOffset (0, 0, Mathf.RoundToInt(MmToPx(1f)), Mathf.RoundToInt(MmToPx(2f)));
			if (platStr == "ComputerSmall")
			{
				woVert.padding = new RectOffset (0, 0, Mathf.RoundToInt(MmToPx(2f)), Mathf.RoundToInt(MmToPx(4f)));
			}
		}
		
		else if (deviceStr == "Tablet")
		{
			woVert.padding = new RectOffset (0, 0, Mathf.RoundToInt(MmToPx(1f)), Mathf.RoundToInt(MmToPx(6f)));
		}
		
		else
		{
			woVert.padding = new RectOffset (0, 0, Mathf.RoundToInt(MmToPx(1f)), Mathf.RoundToInt(MmToPx(8f)));
		}
		
		// The group's height starts at its padding alone, its size with no messages.
		RectTransform temp1 = woVert.GetComponent<RectTransform>();
		float temp2 = woVert.padding.top + woVert.padding.bottom;
		temp1.sizeDelta = new Vector2(temp1.sizeDelta.x, temp2);
		
		woNewMessages.transform.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeLarge;

		// The new-messages button sits on top of the indicator.
		if (deviceStr == "Phone")
		{
			woNewMessages.anchoredPosition = new Vector2(woNewMessages.anchoredPosition.x, typeTiny * 5 + typeWatts * 1.1f + woIndicator.sizeDelta.y);
		}

		else
		{
			woNewMessages.anchoredPosition = new Vector2(woNewMessages.anchoredPosition.x, sidePadding + woIndicator.sizeDelta.y);
		}

		// Half a column wide and two large lines tall.
		woNewMessages.sizeDelta = new Vector2(sectionWidth * 0.5f, typeLarge * 2f);
		
		woListMask.sizeDelta = new Vector2(screenWidth * 3f, woContent.sizeDelta.y * 3f);
	}
	
	/// <summary>
	/// Lays out the informer strip: the two informers half a margin from each edge, their text and
	/// buttons, and the side buttons above them. It also runs on the wide layout, where the strip
	/// is inactive.
	/// </summary>
	void SetInformers()
	{
		informerScreen.sizeDelta = new Vector2(screenWidth, screenHeight - kinetigenHeight);
		informerL.anchoredPosition = new Vector2(-(screenWidth / 2f - sidePadding / 2), typeTiny * 2.3f);
		informerR.anchoredPosition = new Vector2(screenWidth / 2f - sidePadding / 2, typeTiny * 2.3f);
		informerWoTextL.fontSize = typeTiny;
		informerPsTextL.fontSize = typeTiny;
		informerWoTextR.fontSize = typeTiny;
		informerPsTextR.fontSize = typeTiny;
		
		// Android sets informer text to 1.8 mm regardless of typeTiny.
		if (platStr == "Android")
		{
			informerWoTextL.fontSize = Mathf.RoundToInt (MmToPx (1.8f));
			informerPsTextL.fontSize = Mathf.RoundToInt (MmToPx (1.8f));
			informerWoTextR.fontSize = Mathf.RoundToInt (MmToPx (1.8f));
			informerPsTextR.fontSize = Mathf.RoundToInt (MmToPx (1.8f));
		}
		
		Image buttonL = informerL.transform.GetChild(0).GetComponent<Image>();
		buttonL.sprite = newSprite;
		
		Image buttonLAH = informerL.transform.GetChild(0).GetChild(1).GetComponent<Image>();
		buttonLAH.sprite = newSprite;
		
		Image buttonR = informerR.transform.GetChild(0).GetComponent<Image>();
		buttonR.sprite = newSprite;
	
		Image buttonRAH = informerR.transform.GetChild(0).GetChild(1).GetComponent<Image>();
		buttonRAH.sprite = newSprite;
		
		// Informer buttons are one margin wide and two 2.3-typeTiny units tall.
		informerButtonL.sizeDelta = new Vector2(sidePadding, typeTiny * 2.3f * 2f);
		informerButtonR.sizeDelta = new Vector2(sidePadding, typeTiny * 2.3f * 2f);
		informerButtonCenterL.sizeDelta = new Vector2(sidePadding, typeTiny * 2.3f * 2f);
		informerButtonCenterR.sizeDelta = new Vector2(sidePadding, typeTiny * 2.3f * 2f);
		
		// Side buttons fill the height above the informer buttons, for example 1136 − 189 − 60 −
		// 110.4, about 777, with a 189 bar, margin 60 and typeTiny 24.
		sideButtonL.sizeDelta = new Vector2(sidePadding, screenHeight - kinetigenHeight - sidePadding - typeTiny * 2.3f * 2f);
		sideButtonR.sizeDelta = new Vector2(sidePadding, sideButtonL.sizeDelta.y);
		sideButtonCenterL.sizeDelta = new Vector2(sidePadding, sideButtonL.sizeDelta.y);
		sideButtonCenterR.sizeDelta = new Vector2(sidePadding, sideButtonL.sizeDelta.y);
		
		sideButtonL.anchoredPosition = new Vector2(sideButtonL.anchoredPosition.x, typeTiny * 2.3f * 2f);
		sideButtonR.anchoredPosition = new Vector2(sideButtonR.anchoredPosition.x, typeTiny * 2.3f * 2f);
		sideButtonCenterL.anchoredPosition = new Vector2(sideButtonCenterL.anchoredPosition.x, typeTiny * 2.3f * 2f);
		sideButtonCenterR.anchoredPosition = new Vector2(sideButtonCenterR.anchoredPosition.x, typeTiny * 2.3f * 2f);
		
		// The boot buttons span the height above the bar less one margin, all four the same size.
		informerBootButtonL.sizeDelta = new Vector2(sidePadding, screenHeight - kinetigenHeight - sidePadding);
		informerBootButtonR.sizeDelta = informerBootButtonL.sizeDelta;
		informerBootButtonCenterL.sizeDelta = informerBootButtonR.sizeDelta;
		informerBootButtonCenterR.sizeDelta = informerBootButtonR.sizeDelta;
	}
	
	/// <summary>
	/// Lays out the settings panel and its rows, the modals, the language chooser, the credits
	/// scroller, the end buttons and the close label. Rows are matched by child names, so each row
	/// sizes only the controls it contains.
	/// </summary>
	void SetSettings()
	{
		settingsTitle.fontSize = typeTitle;
		// This first child's width sets the column fractions used by every row below.
		RectTransform temp = settingsContent.transform.GetChild(0).GetComponent<RectTransform>();
		
		if (deviceStr == "Phone")
		{
			settingsBg.sizeDelta = new Vector2(screenWidth, screenHeight - kinetigenHeight);
			settingsContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, screenHeight - kinetigenHeight - topPadding * 2);
			temp.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, temp.sizeDelta.y);
			settingsContent.anchoredPosition = new Vector2(settingsContent.anchoredPosition.x, -topPadding * 2);
			
			if (platStr == "ComputerSmall")
			{
				if (settingsContent.sizeDelta.x > MmToPx(100))
				{
					settingsContent.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, settingsContent.sizeDelta.y);
					temp.sizeDelta = new Vector2(sectionWidth - sidePadding * 2, temp.sizeDelta.y);
				}
			}
			
			settingsTitle.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(settingsTitle.gameObject.GetComponent<RectTransform>().anchoredPosition.x, -Mathf.RoundToInt(topPadding * 1f));
		}
		
		else
		{
			settingsBg.sizeDelta = new Vector2(screenWidth - sectionWidth * 2, screenHeight);
			
			// Wide: the settings fill the middle area, with the content capped at 80 mm wide and
			// placed 13.5 mm from the top.
			settingsContent.sizeDelta = new Vector2(settingsBg.sizeDelta.x - sidePadding * 2, screenHeight - MmToPx(13.5f) - topPadding * 2);
			temp.sizeDelta = new Vector2(sectionWidth - sidePadding * 3, temp.sizeDelta.y);
			settingsTitle.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -(sidePadding - settingsTitle.fontSize / 5));
			
			if (settingsContent.sizeDelta.x > MmToPx(80))
			{
				settingsContent.sizeDelta = new Vector2(MmToPx(80), settingsContent.sizeDelta.y);
			}
			
			settingsContent.anchoredPosition = new Vector2(settingsContent.anchoredPosition.x, -MmToPx(13.5f));
		}
		

		
		settingsContent.gameObject.GetComponent<Image>().sprite = newSprite;
		RectTransform tempHold = settingsContent.transform.GetChild(0).GetChild(0).gameObject.GetComponent<RectTransform>();
		
		tempHold.gameObject.GetComponent<VerticalLayoutGroup>().spacing = MmToPx(4f) / 2f;
		float tempSpacing = tempHold.gameObject.GetComponent<VerticalLayoutGroup>().spacing;
		
		// List height is rows × (3 typeTiny + spacing) − one spacing + typeTiny. With 8 rows,
		// typeTiny 24 and 25.7 spacing this is 8 × 97.7 − 25.7 + 24, about 780. Non-computer
		// platforms count one row fewer.
		tempHold.sizeDelta = new Vector2(tempHold.sizeDelta.x, tempHold.transform.childCount * (typeTiny * 3 + tempSpacing) - tempSpacing + typeTiny);
		
		if (platStr != "Computer" && platStr != "ComputerSmall")
		{
			tempHold.sizeDelta = new Vector2(tempHold.sizeDelta.x, (tempHold.transform.childCount - 1) * (typeTiny * 3 + tempSpacing) - tempSpacing + typeTiny);
		}
		
		foreach (Text text in settingsText)
		{
			text.fontSize = typeTiny;
		}
		
		// Each row is three tiny lines tall. Widths are fractions of the first child's width: the
		// label takes half, the second text 1.2 sixths, a toggle one sixth, the slider ends at
		// half, the restart, language and credits controls one sixth, and exit and map two sixths.
		foreach (Transform child in settingsContent.transform.GetChild(0).GetChild(0))
		{
			child.gameObject.GetComponent<LayoutElement>().preferredHeight = typeTiny * 3;
			child.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
			
			Transform text1 = child.Find("Text");
			Transform toggle1 = child.Find("Toggle");
			Transform text2 = child.Find("Text2");
			Transform slider = child.Find("Slider");
			Transform restart = child.Find("Restart");
			Transform exit = child.Find("Exit");
			
			Transform mapTog = child.Find("Map");
			
			Transform langTog = child.Find("Lang");
			Transform credsTog = child.Find("Credits");

			if (text1 != null)
			{
				text1.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 2f;
			}
			
			
			if (text2 != null)
			{
				text2.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f * 1.2f;
			}

			if (toggle1 != null)
			{
				toggle1.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f;
				toggle1.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;

				toggle1.transform.GetChild(0).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
				toggle1.transform.GetChild(1).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
				
				// Each toggle part is half the toggle's minimum width.
				foreach (Transform childT in toggle1)
				{
					childT.gameObject.GetComponent<Image>().sprite = newSprite;
					
					RectTransform tempR1 = childT.gameObject.GetComponent<RectTransform>();
					tempR1.sizeDelta = new Vector2(toggle1.gameObject.GetComponent<LayoutElement>().minWidth / 2f, tempR1.sizeDelta.y);
				}
			}
			
			if (slider != null)
			{
				slider.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f * 2f;
				slider.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
				
				Image image1 = slider.Find("Background").GetComponent<Image>();
				image1.sprite = newSprite;
				
				Image image12 = slider.Find("Fill Area").GetChild(0).GetComponent<Image>();
				image12.sprite = newSprite;
				
				slider.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 2f;
			}
			
			
			if (restart != null)
			{
				restart.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
				restart.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f;
			}
			
			if (exit != null)
			{
				// Exit and map rows are hidden on non-computer platforms by deactivating their
				// parent.
				if (platStr != "Computer" && platStr != "ComputerSmall")
				{
					exit.parent.gameObject.SetActive(false);
				}
				
				else
				{
					exit.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f * 2f; 
					exit.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
					
					exit.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
					
					exit.transform.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
				}
			}
			
			if (mapTog != null)
			{
				if (platStr != "Computer" && platStr != "ComputerSmall")
				{
					mapTog.transform.parent.gameObject.SetActive(false);
				}
				
				else
				{
					mapTog.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f * 2f; 
					mapTog.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
					
					mapTog.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
					
					mapTog.transform.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
				}
			}
			
			if (langTog != null)
			{
				langTog.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
				langTog.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f;
				langTog.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
			}
			
			if (credsTog != null)
			{
				credsTog.gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
				credsTog.gameObject.GetComponent<LayoutElement>().minWidth = temp.sizeDelta.x / 6f;
				credsTog.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
				
				credsTog.GetComponent<Image>().sprite = newSprite;
			}
		}
		
		// The sixth row gets four tiny lines instead of three.
		settingsContent.transform.GetChild(0).GetChild(0).GetChild(5).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 4;
		
		// The restart modal covers the middle area on the wide layout or the full screen on
		// phones, and its text child is inset by the margins.
		if (deviceStr != "Phone")
		{
			restartModal.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth - sectionWidth * 2f, screenHeight);
			restartModal.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth - (sectionWidth * 2f + sidePadding * 2), restartModal.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta.y);	
		}
		
		else
		{
			restartModal.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth, screenHeight);	
			restartModal.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth - sidePadding * 2, restartModal.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta.y);
		}
		
		restartModal.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeLarge;
		// Both restart modals' buttons are 40 mm wide and three tiny lines tall, as are the exit
		// modal's below.
		restartModal.GetChild(1).gameObject.GetComponent<LayoutElement>().minWidth = MmToPx(40f);
		restartModal.GetChild(2).gameObject.GetComponent<LayoutElement>().minWidth = MmToPx(40f);
		restartModal.GetChild(1).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
		restartModal.GetChild(2).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
		
		restartModal.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
		restartModal.GetChild(2).GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
		
		restartModal2.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeLarge;
		restartModal2.GetChild(1).gameObject.GetComponent<LayoutElement>().minWidth = MmToPx(40f);
		restartModal2.GetChild(2).gameObject.GetComponent<LayoutElement>().minWidth = MmToPx(40f);
		restartModal2.GetChild(1).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
		restartModal2.GetChild(2).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
		
		restartModal2.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
		restartModal2.GetChild(2).GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
		
		if (deviceStr != "Phone")
		{
			exitModal.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth - sectionWidth * 2f, screenHeight);	
		}
		
		else
		{
			exitModal.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth, screenHeight);	
		}
		
		exitModal.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeLarge;
		exitModal.GetChild(1).gameObject.GetComponent<LayoutElement>().minWidth = MmToPx(40f);
		exitModal.GetChild(2).gameObject.GetComponent<LayoutElement>().minWidth = MmToPx(40f);
		exitModal.GetChild(1).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
		exitModal.GetChild(2).gameObject.GetComponent<LayoutElement>().minHeight = typeTiny * 3;
		
		exitModal.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
		exitModal.GetChild(2).GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;

		// The language chooser's container sits two levels above the list. Its scroll area starts
		// below two title lines and stops one bar height from the bottom.
		RectTransform langRealCon = settingsLang.parent.parent.GetComponent<RectTransform>();
		if (deviceStr != "Phone")
		{
			langRealCon.sizeDelta = new Vector2(screenWidth - sectionWidth * 2f, screenHeight);
		}

		else
		{
			langRealCon.sizeDelta = new Vector2(sectionWidth, screenHeight);
		}
		
		RectTransform settingsLangX = settingsLang.parent.GetComponent<RectTransform>();
		settingsLangX.sizeDelta = new Vector2(langRealCon.sizeDelta.x, langRealCon.sizeDelta.y - (typeTitle * 2 + kinetigenHeight));
		settingsLangX.anchoredPosition = new Vector2(0f, -(typeTitle * 2));

		settingsLang.parent.parent.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTitle;
		
		RectTransform langTitle = settingsLang.parent.parent.GetChild(0).gameObject.GetComponent<RectTransform>();
		
		if (deviceStr == "Phone")
		{
			langTitle.anchoredPosition = new Vector2(langTitle.anchoredPosition.x, -(typeTitle));
		}

		else
		{
			langTitle.anchoredPosition = new Vector2(0f, -(typeTitle));
		}
		
		foreach (Transform child in settingsLang)
		{
			child.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeTiny;
			child.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(langRealCon.sizeDelta.x, typeLarge * 3);
		}
		
		// List height is rows × 3 typeLarge plus one pixel between rows, so 12 rows with typeLarge
		// 30 give 1080 + 11 = 1091.
		settingsLang.GetComponent<RectTransform>().sizeDelta = new Vector2(settingsLang.GetComponent<RectTransform>().sizeDelta.x, settingsLang.childCount * (typeLarge * 3) + (settingsLang.childCount - 1));
		
		settingsLang.parent.parent.GetChild(2).GetComponent<Image>().sprite = newSprite;
		settingsLang.parent.parent.GetChild(3).GetChild(0).GetComponent<Text>().fontSize = typeTiny;
		settingsLang.parent.parent.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
		
		// The done button spans the container and is as tall as the bar.
		langDoneBtn.sizeDelta = new Vector2(langRealCon.sizeDelta.x, kinetigenHeight);

		RectTransform credsCon = creditsCanvas.gameObject.GetComponent<RectTransform>();
		if (deviceStr != "Phone")
		{
			credsCon.sizeDelta = new Vector2(screenWidth - sectionWidth * 2f, screenHeight);
		}

		else
		{
			credsCon.sizeDelta = new Vector2(screenWidth, screenHeight);
		}

		RectTransform credsTitle = creditsCanvas.GetChild(0).GetComponent<RectTransform>();
		credsTitle.gameObject.GetComponent<Text>().fontSize = typeTitle;
		credsTitle.anchoredPosition = new Vector2(0f, -(typeLarge));

		RectTransform credsHolder = creditsCanvas.GetChild(1).GetComponent<RectTransform>();
		// The credits scroll area starts below two title lines and stops one bar height from the
		// bottom.
		credsHolder.sizeDelta = new Vector2(credsCon.sizeDelta.x, screenHeight - typeTitle * 2 - kinetigenHeight);
		credsHolder.anchoredPosition = new Vector2(0f, -(typeTitle * 2));
		credsHolder.gameObject.GetComponent<Image>().sprite = newSprite;

		RectTransform credsList = creditsCanvas.GetChild(1).GetChild(0).GetComponent<RectTransform>();
		credsList.sizeDelta = new Vector2(credsCon.sizeDelta.x, credsList.sizeDelta.y);
		
		RectTransform credsVert = credsHolder.transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();

		foreach (Transform child in credsVert.transform)
		{
			Text tx = child.GetComponent<Text>();

			if (tx != null)
			{
				tx.fontSize = typeTiny;
			}

			child.GetComponent<LayoutElement>().minHeight = typeTiny * 2;
		}

		VerticalLayoutGroup credsLayout = credsVert.gameObject.GetComponent<VerticalLayoutGroup>();
		// Top padding is half the height minus five two-tiny lines and two large lines, and bottom
		// padding is half the height minus the bar. For a 1136 height, typeTiny 24, typeLarge 30
		// and bar 189 these are 268 and 379.
		RectOffset credsPadding = new RectOffset(0, 0, Mathf.RoundToInt(screenHeight / 2f - 5 * (typeTiny * 2) - typeLarge * 2), Mathf.RoundToInt(screenHeight / 2f - kinetigenHeight));
		credsLayout.padding = credsPadding;

		float credsPaddingHeight = credsLayout.padding.top + credsLayout.padding.bottom;
		// Height is the padding plus two tiny lines per child, matching the minimum heights set
		// above.
		credsVert.sizeDelta = new Vector2(credsVert.sizeDelta.x, credsPaddingHeight + credsVert.transform.childCount * (typeTiny * 2));

		// The hide button at the bottom spans the container and is as tall as the bar.
		RectTransform credsHide = creditsCanvas.GetChild(2).GetComponent<RectTransform>();
		credsHide.anchoredPosition = new Vector2(0f, 0f);
		credsHide.sizeDelta = new Vector2(credsCon.sizeDelta.x, kinetigenHeight);
		credsHide.transform.GetChild(0).GetComponent<Text>().fontSize = typeTiny;

		// A normalised position of 1 is the top, so each scroll view opens at its start.
		settingsContent.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
		credsHolder.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
		settingsLang.parent.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;

		// Both end buttons are the content width and two tiny lines tall; the second sits one
		// margin up and the first sits above it with half a margin between.
		endBtn1.sizeDelta = new Vector2(sectionWidth - (sidePadding * 2), typeTiny * 2);
		endBtn2.sizeDelta = endBtn1.sizeDelta;
		
		endBtn1.anchoredPosition = new Vector2(0f, sidePadding * 1.5f + typeTiny * 2);
		endBtn2.anchoredPosition = new Vector2(0f, sidePadding);

		endBtn1.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = newSprite;
		endBtn2.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = newSprite;

		endBtn1.transform.GetChild(1).gameObject.GetComponent<Text>().fontSize = typeTiny;
		endBtn2.transform.GetChild(1).gameObject.GetComponent<Text>().fontSize = typeTiny;

		settingsX.fontSize = typeTiny;

		// The close label is placed like the status screen's settings label in each layout and
		// gets the same 23 mm touch area.
		if (deviceStr == "Phone")
		{
			settingsX.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-Mathf.RoundToInt(sidePadding / 2), -Mathf.RoundToInt(topPadding * 0.5f));
		}

		else
		{
			settingsX.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-sidePadding, -sidePadding);
		}

		RectTransform tempe = settingsX.transform.GetChild(0).gameObject.GetComponent<RectTransform>();
		tempe.sizeDelta = new Vector2(MmToPx(23f), typeTiny * 4);
	}
	
	/// <summary>
	/// Reapplies ResizeItem and ResizeResearch to every row in the two shared lists.
	/// </summary>
	void ResizeAllItems()
	{
		foreach (Transform child in HoldResources.thingMakerList)
		{
			ResizeItem(child.gameObject);
		}
		
		foreach (Transform child in HoldResearch.ideaList)
		{
			ResizeResearch(child.gameObject);
		}
	}
	
	/// <summary>
	/// Fits one item row to the current sizes. The row is the column less one margin, the icon is
	/// buttonUnit wide, and title and cost sit 1.2 buttonUnit in. The buy button is an item-height
	/// square whose child matches the icon's size. Example: itemHeight 122 and typeTiny 24 give
	/// buttonUnit (122 − 48) × 0.72, about 53.3.
	/// </summary>
	public void ResizeItem(GameObject item)
	{
		float temp16 = typeTiny;
		float buttonUnit = (itemHeight - temp16 * 2) * 0.72f;
		
		RectTransform temp0 = item.GetComponent<RectTransform>();
		temp0.sizeDelta = new Vector2(sectionWidth - sidePadding, itemHeight);
		
		// Highlight and dividers are one more margin narrower than the row.
		item.transform.Find("Highlight").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(temp0.sizeDelta.x - sidePadding, temp0.sizeDelta.y);
		item.transform.Find("Divider Top").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(temp0.sizeDelta.x - sidePadding, 1f);
		item.transform.Find("Divider Bottom").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(temp0.sizeDelta.x - sidePadding, 1f); 
		
		Text temp1 = item.transform.Find("Title").gameObject.GetComponent<Text>();
		temp1.fontSize = typeLarge;
		RectTransform temp2 = temp1.gameObject.GetComponent<RectTransform>();
		
		// Height adds the title's current y offset, which is negative, so it reaches the row
		// bottom; that offset is the one from before the next line moves the title.
		temp2.sizeDelta = new Vector2(sectionWidth - sidePadding * 2 - buttonUnit * 2f - buttonUnit * 0.2f, temp0.sizeDelta.y + temp2.anchoredPosition.y);
		temp2.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 + typeLarge * 0.05f));
		
		// Russian uses the bold Russian font and places the title a quarter of typeLarge higher.
		if (Localise.language == "RU")
		{
			temp1.font = russianCondensedBold;
			temp2.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeLarge * 0.2f));
		}
		
		Text temp3 = item.transform.Find("Cost").gameObject.GetComponent<Text>();
		temp3.fontSize = typeTiny;
		RectTransform temp4 = temp3.gameObject.GetComponent<RectTransform>();
		
		// Cost sits 2.5 tiny lines below the title's line, and its width drops the x offset on
		// both sides.
		temp4.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeTiny * 0.2f + typeTiny * 2.5f));
		temp4.sizeDelta = new Vector2(sectionWidth - sidePadding * 2 - temp4.anchoredPosition.x * 2f, temp0.sizeDelta.y + temp4.anchoredPosition.y);
		
		Text temp5 = item.transform.Find("Count").gameObject.GetComponent<Text>();
		temp5.fontSize = typeWatts;
		RectTransform temp6 = temp5.gameObject.GetComponent<RectTransform>();
		
		// Count uses the power type size across half a column, kept one margin from the right.
		temp6.sizeDelta = new Vector2(sectionWidth / 2f - sidePadding * 2, temp0.sizeDelta.y);
		temp6.anchoredPosition = new Vector2(-sidePadding, temp6.anchoredPosition.y);
		
		RectTransform temp7 = item.transform.Find("Icon").gameObject.GetComponent<RectTransform>();
		temp7.sizeDelta = new Vector2(buttonUnit, itemHeight - temp16 * 2);
		
		Text temp10 = item.transform.Find("Extra Info").Find("Description").gameObject.GetComponent<Text>();
		temp10.fontSize = typeTiny;
		RectTransform temp11 = temp10.gameObject.GetComponent<RectTransform>();
		
		if (Localise.language == "RU")
		{
			temp10.font = russianCondensed;
		}
		
		RectTransform temp8 = item.transform.Find("Extra Info").Find("Button Outter").gameObject.GetComponent<RectTransform>();
		temp8.sizeDelta = new Vector2(itemHeight, itemHeight);
		
		// Tablet: the buy button is anchored at the left middle and shifted left by half the gap
		// between item height and icon width (122 and 53.3 give 34.4), and the description starts
		// at the title's x. Other layouts put the button at the right, at that half gap minus a
		// margin, with the description at x 0. Russian moves the description to the title's x, 0.3
		// tiny lines higher.
		if (deviceStr == "Tablet")
		{
			temp11.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeTiny * 0f));
			
			if (Localise.language == "RU")
			{
				temp11.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeTiny * 0.3f));
			}
			
			temp8.anchorMin = new Vector2(0f, 0.5f);
			temp8.anchorMax = new Vector2(0f, 0.5f);
			
			temp8.pivot = new Vector2(0f, 0.5f);
			temp8.anchoredPosition = new Vector2(-(itemHeight - temp7.sizeDelta.x) / 2f, 0f);
		}
		
		else
		{
			temp11.anchoredPosition = new Vector2(0f, -(temp16 - typeTiny * 0f));
			
			if (Localise.language == "RU")
			{
				temp11.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeTiny * 0.3f));
			}
			
			temp8.anchoredPosition = new Vector2(-sidePadding + (itemHeight - temp7.sizeDelta.x) / 2f, 0f);
		}
		
		// Width uses the title's x; height adds the description's negative y so it reaches the row
		// bottom.
		temp11.sizeDelta = new Vector2(sectionWidth - sidePadding * 2 - temp2.anchoredPosition.x, temp0.sizeDelta.y + temp11.anchoredPosition.y);
		
		RectTransform temp12 = temp8.transform.GetChild(0).gameObject.GetComponent<RectTransform>();
		temp12.sizeDelta = new Vector2(temp7.sizeDelta.x, temp7.sizeDelta.y);
		
		Text temp13 = temp12.transform.Find("Text").GetComponent<Text>();
		temp13.fontSize = typeLarge;
	}
	
	/// <summary>
	/// Same row layout as ResizeItem without the count. The title uses the bold condensed font and
	/// the buy button is always at the right. It adds a badge two typeLarge square, placed 1.5 mm
	/// and one margin from the right, or 8 mm square and 3 mm in on the computer layout.
	/// </summary>
	public void ResizeResearch(GameObject item)
	{
		float temp16 = typeTiny;
		float buttonUnit = (itemHeight - temp16 * 2) * 0.72f;
		
		RectTransform temp0 = item.GetComponent<RectTransform>();
		temp0.sizeDelta = new Vector2(sectionWidth - sidePadding, itemHeight);
		
		item.transform.Find("Highlight").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(temp0.sizeDelta.x - sidePadding, temp0.sizeDelta.y);
		item.transform.Find("Divider Top").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(temp0.sizeDelta.x - sidePadding, 1f);
		item.transform.Find("Divider Bottom").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(temp0.sizeDelta.x - sidePadding, 1f); 
		
		Text temp1 = item.transform.Find("Title").gameObject.GetComponent<Text>();
		temp1.fontSize = typeLarge;
		RectTransform temp2 = temp1.gameObject.GetComponent<RectTransform>();
		
		temp2.sizeDelta = new Vector2(sectionWidth - sidePadding * 2 - buttonUnit * 2f - buttonUnit * 0.2f, temp0.sizeDelta.y + temp2.anchoredPosition.y);
		temp1.font = boldCondensed;
		temp2.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 + typeLarge * 0.05f));
		
		if (Localise.language == "RU")
		{
			temp1.font = russianCondensedBold;
			temp2.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeLarge * 0.2f));
		}
		
		Text temp3 = item.transform.Find("Cost").gameObject.GetComponent<Text>();
		temp3.fontSize = typeTiny;
		RectTransform temp4 = temp3.gameObject.GetComponent<RectTransform>();
		
		temp4.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeTiny * 0.2f + typeTiny * 2.5f));
		temp4.sizeDelta = new Vector2(sectionWidth - sidePadding * 2 - temp4.anchoredPosition.x * 2f, temp0.sizeDelta.y + temp4.anchoredPosition.y);

		RectTransform temp7 = item.transform.Find("Icon").gameObject.GetComponent<RectTransform>();
		temp7.sizeDelta = new Vector2(buttonUnit, itemHeight - temp16 * 2);
		
		Text temp10 = item.transform.Find("Extra Info").Find("Description").gameObject.GetComponent<Text>();
		temp10.fontSize = typeTiny;
		RectTransform temp11 = temp10.gameObject.GetComponent<RectTransform>();
		
		temp11.anchoredPosition = new Vector2(0f, -(temp16 - typeTiny * 0f));
		
		// Width and height use the non-Russian position, because the Russian move is applied after
		// this line.
		temp11.sizeDelta = new Vector2(sectionWidth - sidePadding * 2 - temp2.anchoredPosition.x, temp0.sizeDelta.y + temp11.anchoredPosition.y);
		
		if (Localise.language == "RU")
		{
			temp10.font = russianCondensed;
			temp11.anchoredPosition = new Vector2(buttonUnit * 1.2f, -(temp16 - typeTiny * 0.3f));
		}
		
		RectTransform temp8 = item.transform.Find("Extra Info").Find("Buy").gameObject.GetComponent<RectTransform>();
		temp8.sizeDelta = new Vector2(itemHeight, itemHeight);
		
		temp8.anchoredPosition = new Vector2(-sidePadding + (itemHeight - temp7.sizeDelta.x) / 2f, 0f);
		
		RectTransform temp12 = temp8.transform.GetChild(0).gameObject.GetComponent<RectTransform>();
		temp12.sizeDelta = new Vector2(temp7.sizeDelta.x, temp7.sizeDelta.y);
		
		Text temp13 = temp12.transform.Find("Text").GetComponent<Text>();
		temp13.fontSize = typeLarge;
		
		RectTransform temp14 = item.transform.Find("Important").gameObject.GetComponent<RectTransform>();
		temp14.sizeDelta = new Vector2(typeLarge * 2, typeLarge * 2);
		
		temp14.gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().fontSize = typeLarge;
		
		temp14.anchoredPosition = new Vector2(-(MmToPx(1.5f) + sidePadding), temp14.anchoredPosition.y);
		
		if (platStr == "Computer")
		{
			temp14.sizeDelta = new Vector2(MmToPx(8f), MmToPx(8f));
			temp14.anchoredPosition = new Vector2(-(MmToPx(3f) + sidePadding), temp14.anchoredPosition.y);
		}
	}
	
	
	/// <summary>
	/// Converts millimetres to pixels with the cached dpi and 25.4 mm per inch, so 3 mm at 96 dpi
	/// is 11.34 pixels.
	/// </summary>
	public static float MmToPx(float mm)
    {
		return mm * dpi / 25.4f;
    }
	
	/// <summary>
	/// Diagonal in inches from the working size fields divided by the live Screen.dpi, with the
	/// value logged. A dpi of 0 makes the result infinite, which SetPlatform then counts as a
	/// tablet.
	/// </summary>
	public static float DeviceDiagonalSizeInInches () 
	{
		float screenWidth1 = screenWidth / Screen.dpi;
		float screenHeight1 = screenHeight / Screen.dpi;
		float diagonalInches = Mathf.Sqrt(Mathf.Pow(screenWidth1, 2) + Mathf.Pow(screenHeight1, 2));

		Debug.Log("Getting device inches: " + diagonalInches);
		
		return diagonalInches;
	}
}
