/*
 * Typed wrappers for components of one FairyGUI package, plus ZhuJieMianBinder, which maps package
 * item URLs to wrapper types. Registration goes through UIObjectFactory, so once BindAll has run,
 * UIPackage.CreateObject and nested child construction produce these subclasses, and each
 * CreateInstance casts the result. During construction FairyGUI calls ConstructFromXML, where each
 * class lets the base build children and transitions and then caches them into fields by index.
 * Some wrappers hold children of other wrapper types, such as UI_shibai's two buttons, which
 * depends on the binder having registered those types first. Dispose removes the instance from the
 * default NotificationCenter, then runs the base teardown.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace ZhuJieMian
{
	// Generated code, don't modify.
	public class UI_reward_big_energy : GComponent
	{
		/// <summary>
		/// ZhuJieMianBinder registers this type through this same constant, so changing it moves
		/// the registration along with it.
		/// </summary>
		public const string URL = "ui://5buhelmpka5ri7g";
		public GTextField m_title;

        /// <summary>
        /// Create a new instance of UI_reward_big_energy.
        /// </summary>
		public static UI_reward_big_energy CreateInstance()
		{
			// The cast fails with InvalidCastException if BindAll has not registered this URL's
			// type, since CreateObject then returns a plain GComponent.
			return (UI_reward_big_energy)UIPackage.CreateObject("主界面", "reward_big_energy");
		}

		public UI_reward_big_energy()
		{
		}

		/// <summary>
		/// This function will be called when this instance is added to display list .
		/// @see UIObjectFactory
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			// Base construction must run before GetChildAt because it is what creates the
			// children; child 0 gets no field, and child 1 must be a text field or the cast
			// throws.
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			// Unregisters from the default NotificationCenter before base Dispose, while the
			// instance is still whole; each wrapper in this file does the same.
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
    }

    // Generated code, don't modify.
    public class UI_shibai : GComponent
    {
        public const string URL = "ui://5buhelmpka5ri6z";
        public GGraph m_Img_role;
        public UI_Btn_green_1 m_Btn_again;
        public UI_Btn_Home_2 m_Btn_Home;

        /// <summary>
        /// Create a new instance of UI_shibai.
        /// </summary>
        public static UI_shibai CreateInstance()
        {
            return (UI_shibai)UIPackage.CreateObject("主界面", "shibai");
        }

        public UI_shibai()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 have no fields; child 3 becomes UI_Btn_green_1 and child 4 becomes
            // UI_Btn_Home_2 only because BindAll registers both URLs, and without those
            // registrations these casts throw when a UI_shibai is built.
            m_Img_role = (GGraph)GetChildAt(2);
            m_Btn_again = (UI_Btn_green_1)GetChildAt(3);
            m_Btn_Home = (UI_Btn_Home_2)GetChildAt(4);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_texiao : GComponent
    {
        public const string URL = "ui://5buhelmpta1hi9d";
        /// <summary>
        /// Apart from URL, this is the only member: the wrapper caches transition 0 and no
        /// children.
        /// </summary>
        public Transition t_overTexiao;

        /// <summary>
        /// Create a new instance of UI_texiao.
        /// </summary>
        public static UI_texiao CreateInstance()
        {
            return (UI_texiao)UIPackage.CreateObject("主界面", "texiao");
        }

        public UI_texiao()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 0 is the first transition defined on the component; adding one ahead of it in
            // the package definition would change what this field refers to.
            t_overTexiao = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_tiliman : GComponent
	{
		/// <summary>
		/// No fields are declared, so this wrapper adds nothing beyond being the registered type
		/// for this URL.
		/// </summary>
		public const string URL = "ui://5buhelmpnh0pia0";


			/// <summary>
			/// Create a new instance of UI_tiliman.
			/// </summary>
		public static UI_tiliman CreateInstance()
		{
			return (UI_tiliman)UIPackage.CreateObject("主界面", "tiliman");
		}

		public UI_tiliman()
		{
		}


		/// <summary>
		/// This function will be called when this instance is added to display list .
		/// @see UIObjectFactory
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			// Only the base construction runs, because there are no children or transitions to
			// cache.
			base.ConstructFromXML(xml);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
   }

    // Generated code, don't modify.
    public class UI_trygame_tili : GComponent
	{
		public const string URL = "ui://5buhelmpxfjbicp";
		public GTextField m_title;

        /// <summary>
        /// Create a new instance of UI_trygame_tili.
        /// </summary>
		public static UI_trygame_tili CreateInstance()
		{
			// Builds the trygame_tili item; the binder registers this type through
			// UI_trygame_tili.URL, so the cast holds once BindAll has run.
			return (UI_trygame_tili)UIPackage.CreateObject("主界面", "trygame_tili");
		}

		public UI_trygame_tili()
		{
		}

		/// <summary>
		/// This function will be called when this instance is added to display list .
		/// @see UIObjectFactory
		/// </summary>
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

    // Generated code, don't modify.
    public class UI_word_item_2 : GComponent
	{
		public const string URL = "ui://5buhelmpww5ai2d";
		public GImage m_item;
		public GTextField m_word;

        /// <summary>
        /// Three transitions cached in definition order 0, 1 and 2; this class stores them but does
        /// not play them.
        /// </summary>
        public Transition t_succeed;
        public Transition t_unselect;
        public Transition t_error;
        /// <summary>
        /// Create a new instance of UI_word_item_2.
        /// </summary>
        public static UI_word_item_2 CreateInstance()
		{
			return (UI_word_item_2)UIPackage.CreateObject("主界面", "word_item_2");
		}

		public UI_word_item_2()
		{
		}

		/// <summary>
		/// This function will be called when this instance is added to display list .
		/// @see UIObjectFactory
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_item = (GImage)GetChildAt(0);
			// Child 1 is skipped, so the word text is at index 2, whereas UI_word_item_7 reads its
			// text from index 1; the two layouts are not interchangeable even though their fields
			// match.
			m_word = (GTextField)GetChildAt(2);
			t_succeed = GetTransitionAt(0);
            t_unselect = GetTransitionAt(1);
            t_error = GetTransitionAt(2);
        }
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

    // Generated code, don't modify.
    public class UI_word_item_7 : GComponent
	{
		public const string URL = "ui://5buhelmpxwdci98";
		public GImage m_item;
		public GTextField m_word;

        public Transition t_succeed;
        public Transition t_unselect;
        public Transition t_error;
        /// <summary>
        /// Create a new instance of UI_word_item_7.
        /// </summary>
        public static UI_word_item_7 CreateInstance()
		{
			return (UI_word_item_7)UIPackage.CreateObject("主界面", "word_item_7");
		}

		public UI_word_item_7()
		{
		}

		/// <summary>
		/// This function will be called when this instance is added to display list .
		/// @see UIObjectFactory
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_item = (GImage)GetChildAt(0);
			// The text sits at index 1, directly after the item image at 0, unlike UI_word_item_2,
			// where it is at 2.
			m_word = (GTextField)GetChildAt(1);
			t_succeed = GetTransitionAt(0);
            t_unselect = GetTransitionAt(1);
            t_error = GetTransitionAt(2);
        }
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}

    // Generated code, don't modify.
    public class UI_xuefu : GComponent
	{
		public const string URL = "ui://5buhelmpq1sfi5l";
		public GList m_List_xf;
		public UI_Btn_Close m_Btn_close;

        /// <summary>
        /// Create a new instance of UI_xuefu.
        /// </summary>
        public static UI_xuefu CreateInstance()
		{
			return (UI_xuefu)UIPackage.CreateObject("主界面", "xuefu");
		}

		public UI_xuefu()
		{
		}

		/// <summary>
		/// This function will be called when this instance is added to display list .
		/// @see UIObjectFactory
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 3 have no fields; the list is child 4, and the close button at child 5
			// comes out as UI_Btn_Close only through the binder's registration.
			m_List_xf = (GList)GetChildAt(4);
			m_Btn_close = (UI_Btn_Close)GetChildAt(5);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
   }

    // Generated code, don't modify.
    public class UI_yaoqing_energy : GComponent
	{
		public const string URL = "ui://5buhelmpka5ri81";
		public GTextField m_title;

        /// <summary>
        /// Create a new instance of UI_yaoqing_energy.
        /// </summary>
        public static UI_yaoqing_energy CreateInstance()
		{
			return (UI_yaoqing_energy)UIPackage.CreateObject("主界面", "yaoqing_energy");
		}

		public UI_yaoqing_energy()
		{
		}

		/// <summary>
		/// This function will be called when this instance is added to display list .
		/// @see UIObjectFactory
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Same layout as UI_reward_big_energy and UI_trygame_tili: child 0 gets no field and
			// child 1 is the text.
			m_title = (GTextField)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
    /// <summary>
    /// Holds this package's single registration method and keeps no state.
    /// </summary>
    public class ZhuJieMianBinder
	{
		/// <summary>
		/// Must run before anything from the package is created; otherwise nested children such as
		/// the buttons inside UI_shibai come back as plain base types, and the ConstructFromXML
		/// casts throw.
		/// </summary>
		public static void BindAll()
		{
			// Most entries pass a literal URL, but the nine types defined above are registered
			// through their URL constants, so editing one of those constants updates its
			// registration, while each literal here has to be kept matching its component's URL by
			// hand.
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq74ri50", typeof(UI_gongnengkaiqi));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpi1uli2w", typeof(UI_HomeUI));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3j", typeof(UI_Btn_blue_1));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpka5ri7z", typeof(UI_Btn_blue_2));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi5h", typeof(UI_Btn_orange_3));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpka5ri8g", typeof(UI_Btn_orange_4));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpnn63ic3", typeof(UI_Img_moregame));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi6k", typeof(UI_list_rank));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpnwv3iag", typeof(UI_mianfeitili));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpnwv3iav", typeof(UI_Btn_orange_small));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpgaeuicu", typeof(UI_Com_Idiom_Explain));
			UIObjectFactory.SetPackageItemExtension(UI_word_item_7.URL, typeof(UI_word_item_7));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpqy9zid9", typeof(UI_Tanc_Get));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpxfjbico", typeof(UI_list_trygameChild));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpka5ri80", typeof(UI_list_invite));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpwet2ia9", typeof(UI_Btn_TeacherList));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpqy9zicv", typeof(UI_Tanc_Fail));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpka5ri8h", typeof(UI_btn_watch_wz));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi5t", typeof(UI_list_teacher));
			// UI_Btn_green_1, and UI_Btn_Home_2 registered further down, must be in the map before
			// a UI_shibai is built, because its children 3 and 4 are cast to them; their order
			// within this method does not matter because nothing is created while it runs.
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpka5ri75", typeof(UI_Btn_green_1));
			UIObjectFactory.SetPackageItemExtension(UI_tiliman.URL, typeof(UI_tiliman));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpsspwi97", typeof(UI_Btn_orange_5));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3k", typeof(UI_btn_energy_wz));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpka5ri89", typeof(UI_Day_big_energy));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpqy9zicw", typeof(UI_Tanc_School));
			UIObjectFactory.SetPackageItemExtension(UI_trygame_tili.URL, typeof(UI_trygame_tili));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpia8iida", typeof(UI_Tanc_Over));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i4l", typeof(UI_Btn_Home_2));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq74ri54", typeof(UI_Tanc_Unopened));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpsspwi8s", typeof(UI_huodewupin));
			UIObjectFactory.SetPackageItemExtension(UI_xuefu.URL, typeof(UI_xuefu));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpfquyidb", typeof(UI_com_letter));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi6m", typeof(UI_Btn_yeqian));
			UIObjectFactory.SetPackageItemExtension(UI_reward_big_energy.URL, typeof(UI_reward_big_energy));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpqy9zicx", typeof(UI_Tanc_Study));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3r", typeof(UI_jiesuan));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3l", typeof(UI_Btn_orange_1));
			UIObjectFactory.SetPackageItemExtension(UI_yaoqing_energy.URL, typeof(UI_yaoqing_energy));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpsspwi8t", typeof(UI_Com_zikuai));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i4i", typeof(UI_jiesuan_touxiang));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpka5ri6x", typeof(UI_kaoshiHint));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3f", typeof(UI_home_time));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi5o", typeof(UI_liangshiyiyou));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i4r", typeof(UI_build));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmps3h4i9k", typeof(UI_Com_guide));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpsspwi92", typeof(UI_Com_story_zikuai));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpqy9zicy", typeof(UI_Tanc_Text));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi56", typeof(UI_Tanc_Explain));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmppploic0", typeof(UI_btn_energy_wz_3));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i4j", typeof(UI_Btn_orange_2));
			UIObjectFactory.SetPackageItemExtension(UI_shibai.URL, typeof(UI_shibai));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3n", typeof(UI_home_school));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpnwv3ias", typeof(UI_list_mianfeitili));
			// UI_xuefu casts its child 5 to UI_Btn_Close, so this entry must be in place before a
			// UI_xuefu is created.
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi55", typeof(UI_Btn_Close));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3m", typeof(UI_body));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi6o", typeof(UI_list_rank_me));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq74ri4z", typeof(UI_jieshiwenzi));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpqy9zicz", typeof(UI_Tanc_Teacher));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi57", typeof(UI_qiuxue));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i4s", typeof(UI_cloud));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpug5mi9w", typeof(UI_Btn_orange_video));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i43", typeof(UI_jiesuan_list));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpqy9zid0", typeof(UI_Tanc_Win));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq1sfi5g", typeof(UI_list_study_1));
			UIObjectFactory.SetPackageItemExtension(UI_word_item_2.URL, typeof(UI_word_item_2));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq74ri4y", typeof(UI_jieshi));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpnwv3iat", typeof(UI_mianfei_tili));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpq8qwict", typeof(UI_GMUI));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i4k", typeof(UI_btn_energy_wz_2));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpug5mi9x", typeof(UI_btn_energy_wz_1));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpven0i3p", typeof(UI_home_text));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpsspwi94", typeof(UI_Com_gushi_power));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmpi1uli2g", typeof(UI_Next));
			// Registered through UI_texiao.URL; creating the texiao item before this runs yields a
			// plain GComponent, and UI_texiao.CreateInstance's cast throws.
			UIObjectFactory.SetPackageItemExtension(UI_texiao.URL, typeof(UI_texiao));
			UIObjectFactory.SetPackageItemExtension("ui://5buhelmppploic2", typeof(UI_Btn_orange_6));
		}
	}
}
