/*
 * Typed wrappers for components of the FairyGUI package named "Game", plus a binder that registers
 * them. GameBinder.BindAll maps each class's URL constant to its type through UIObjectFactory, so
 * later UIPackage.CreateObject calls and nested child construction produce these subclasses
 * instead of plain components. When an instance is built, FairyGUI calls ConstructFromXML, which
 * first lets the base class create children, controllers and transitions, then caches them into
 * public fields by position. Screens such as UI_GameUI hold fields typed as other wrappers here
 * (UI_dijitiCom, UI_Game_Guide) or from AllGlobal, so those types must be registered before the
 * screen is created. Dispose unregisters the instance from the default NotificationCenter before
 * the base teardown.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace Game
{
	// Generated code, don't modify.
	public class GameBinder
	{
		/// <summary>
		/// Must run before any object of this package is created; otherwise CreateObject returns
		/// the base FairyGUI type, and the cast in each CreateInstance throws InvalidCastException.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(UI_Game_Chat.URL, typeof(UI_Game_Chat));
			UIObjectFactory.SetPackageItemExtension(UI_EditorGameUI.URL, typeof(UI_EditorGameUI));
			UIObjectFactory.SetPackageItemExtension(UI_Btn_blue_3.URL, typeof(UI_Btn_blue_3));
			UIObjectFactory.SetPackageItemExtension(UI_Game_Guide.URL, typeof(UI_Game_Guide));
			// UI_GameUI casts its children 19 and 20 to UI_dijitiCom and UI_Game_Guide, so those
			// registrations, also made in this method, must be in place before a UI_GameUI is
			// built; their order within this method does not matter because nothing is created
			// while it runs.
			UIObjectFactory.SetPackageItemExtension(UI_GameUI.URL, typeof(UI_GameUI));
			UIObjectFactory.SetPackageItemExtension(UI_dijitiCom.URL, typeof(UI_dijitiCom));
		}
	}

    // Generated code, don't modify.
    public class UI_Btn_blue_3 : GButton
    {
        public const string URL = "ui://5fhlcwqaqy9zida";

        /// <summary>
        /// Controller 0 of the button, taken by position in the component's controller list, so
        /// reordering the controllers in the package definition changes which one this field gets.
        /// </summary>
        public Controller c_button;
        public GImage m_anniu_1;
        public GLoader m_icon;
        public GTextField m_title;
        public Transition t_toSmall;
        public Transition t_toNormal;
        public Transition t_tishi;
        /// <summary>
        /// Create a new instance of UI_Btn_blue_3.
        /// </summary>
        public static UI_Btn_blue_3 CreateInstance()
        {
            return (UI_Btn_blue_3)UIPackage.CreateObject("Game", "Btn_blue_3");
        }

        public UI_Btn_blue_3()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            // Base construction must come first: it builds the children, controllers and
            // transitions that the GetChildAt, GetControllerAt and GetTransitionAt calls below
            // read, and before it those lookups would fail.
            base.ConstructFromXML(xml);

            c_button = GetControllerAt(0);
            // Children are taken by display-list index, so these assignments depend on the exact
            // child order in the package definition; an index past the end throws, and a child of
            // another type makes the cast throw InvalidCastException.
            m_anniu_1 = (GImage)GetChildAt(0);
            m_icon = (GLoader)GetChildAt(1);
            m_title = (GTextField)GetChildAt(2);
            t_toSmall = GetTransitionAt(0);
            t_toNormal = GetTransitionAt(1);
            t_tishi = GetTransitionAt(2);
        }
        public override void Dispose()
        {
            // Unregisters this instance from the shared default NotificationCenter first, then
            // lets the base class release the component and its children.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_EditorGameUI : GComponent
    {
        public const string URL = "ui://5fhlcwqaqy9zb";

        public GList m_topicMap;
        public UI_Btn_blue_3 m_btn_editor;
        public GTextInput m_editor_level;
        public GGroup m_com_game;
        public UI_Btn_blue_3 m_btn_save;
        public GTextInput m_save_level;
        public GGroup m_com_save;
        public AllGlobal.UI_Btn_Home_1 m_Btn_home;
        /// <summary>
        /// Create a new instance of UI_EditorGameUI.
        /// </summary>
        public static UI_EditorGameUI CreateInstance()
        {
            return (UI_EditorGameUI)UIPackage.CreateObject("Game", "EditorGameUI");
        }

        public UI_EditorGameUI()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0, 1, 3 and 7 get no field here; child 11 is cast to a type from AllGlobal,
            // which works only if that type was registered for its URL before this component is
            // created.
            m_topicMap = (GList)GetChildAt(2);
            m_btn_editor = (UI_Btn_blue_3)GetChildAt(4);
            m_editor_level = (GTextInput)GetChildAt(5);
            m_com_game = (GGroup)GetChildAt(6);
            m_btn_save = (UI_Btn_blue_3)GetChildAt(8);
            m_save_level = (GTextInput)GetChildAt(9);
            m_com_save = (GGroup)GetChildAt(10);
            m_Btn_home = (AllGlobal.UI_Btn_Home_1)GetChildAt(11);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_GameUI : GComponent
    {
        public const string URL = "ui://5fhlcwqaqvtf2";

        public GList m_topicMap;
        public GList m_answerList;
        public GImage m_timetipImg;
        public AllGlobal.UI_ProgressBar2 m_Com_jindutiao;
        public GTextField m_time;
        public GGroup m_com_time;
        public GImage m_Img_dati_01;
        public GTextField m_gameLevel;
        public GGroup m_com_game;
        public GImage m_Img_kaoshi_01;
        public GTextField m_kaoshiTi;
        public GGroup m_com_kaoshi;
        public AllGlobal.UI_Btn_Home_1 m_Btn_home;
        public AllGlobal.UI_Btn_Tip m_Btn_tip;
        public UI_dijitiCom m_com_dijiti;
        public UI_Game_Guide m_guide;
        public Transition t_showdijiti;
        public Transition t_IN;

        /// <summary>
        /// Create a new instance of UI_GameUI.
        /// </summary>
        public static UI_GameUI CreateInstance()
        {
            return (UI_GameUI)UIPackage.CreateObject("Game", "GameUI");
        }

        public UI_GameUI()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Example of the index map: the fields cover children 2, 4 to 8, 10 to 12 and 14 to
            // 20, leaving 0, 1, 3, 9 and 13 without fields; inserting a child before index 19
            // would shift m_com_dijiti onto a different child, and the cast to UI_dijitiCom would
            // throw.
            m_topicMap = (GList)GetChildAt(2);
            m_answerList = (GList)GetChildAt(4);
            m_timetipImg = (GImage)GetChildAt(5);
            m_Com_jindutiao = (AllGlobal.UI_ProgressBar2)GetChildAt(6);
            m_time = (GTextField)GetChildAt(7);
            m_com_time = (GGroup)GetChildAt(8);
            m_Img_dati_01 = (GImage)GetChildAt(10);
            m_gameLevel = (GTextField)GetChildAt(11);
            m_com_game = (GGroup)GetChildAt(12);
            m_Img_kaoshi_01 = (GImage)GetChildAt(14);
            m_kaoshiTi = (GTextField)GetChildAt(15);
            m_com_kaoshi = (GGroup)GetChildAt(16);
            m_Btn_home = (AllGlobal.UI_Btn_Home_1)GetChildAt(17);
            m_Btn_tip = (AllGlobal.UI_Btn_Tip)GetChildAt(18);
            m_com_dijiti = (UI_dijitiCom)GetChildAt(19);
            m_guide = (UI_Game_Guide)GetChildAt(20);
            // t_showdijiti is transition 0 and t_IN is transition 1; swapping their order in the
            // package definition swaps what these fields refer to.
            t_showdijiti = GetTransitionAt(0);
            t_IN = GetTransitionAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_Game_Chat : GComponent
    {
        public const string URL = "ui://5fhlcwqadx6xidd";

        public GTextField m_title;

        /// <summary>
        /// Create a new instance of UI_Game_Chat.
        /// </summary>
        public static UI_Game_Chat CreateInstance()
        {
            return (UI_Game_Chat)UIPackage.CreateObject("Game", "Game_Chat");
        }

        public UI_Game_Chat()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 has no field; the text at index 1 is the only part of this component that
            // gets cached.
            m_title = (GTextField)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_Game_Guide : GComponent
    {
        public const string URL = "ui://5fhlcwqadx6xidb";

        public AllGlobal.UI_word_item_6 m_word;
        public UI_Game_Chat m_chat;
        /// <summary>
        /// Create a new instance of UI_Game_Guide.
        /// </summary>
        public static UI_Game_Guide CreateInstance()
        {
            return (UI_Game_Guide)UIPackage.CreateObject("Game", "Game_Guide");
        }

        public UI_Game_Guide()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both are nested wrappers: child 3 is built as UI_Game_Chat only because
            // GameBinder.BindAll registers it, and child 1 relies on UI_word_item_6 being
            // registered for AllGlobal.
            m_word = (AllGlobal.UI_word_item_6)GetChildAt(1);
            m_chat = (UI_Game_Chat)GetChildAt(3);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_dijitiCom : GComponent
	{
		public const string URL = "ui://5fhlcwqaguaq4";

		public GTextField m_title;

        /// <summary>
        /// Builds the dijitiCom item of the Game package; the cast throws InvalidCastException
        /// unless GameBinder.BindAll ran first.
        /// </summary>
        public static UI_dijitiCom CreateInstance()
		{
			return (UI_dijitiCom)UIPackage.CreateObject("Game", "dijitiCom");
		}

		public UI_dijitiCom()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
