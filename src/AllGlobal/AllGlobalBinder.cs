/*
 * Registers typed FairyGUI classes with UIObjectFactory for resource URLs in the AllGlobal
 * package, so that any object built from one of these URLs is created as the matching subclass
 * instead of the default FairyGUI class. BindAll has to run before any of these resources is
 * created, whether through a class's CreateInstance or as a child of another component. Otherwise
 * the explicit casts in CreateInstance and in the parents' ConstructFromXML throw, and the typed
 * fields are never bound.
 */
using FairyGUI;

namespace AllGlobal
{
	public class AllGlobalBinder
	{
		/// <summary>
		/// Each call maps exactly one URL to one type, so the order of the calls has no effect. The
		/// library stores each mapping by URL, so calling BindAll again just assigns the same
		/// mappings again.
		/// </summary>
		public static void BindAll()
		{
			// Uses the URL constant declared on the class itself, so this mapping stays in step
			// with that constant if it changes.
			UIObjectFactory.SetPackageItemExtension(UI_word_item_6.URL, typeof(UI_word_item_6));

			// The rest of the registrations pass literal URLs. Each one must match its resource's
			// URL exactly; otherwise the mapping never applies and those objects come out as
			// default FairyGUI instances.
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt604", typeof(UI_Btn_inAchievement));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqmgi1j", typeof(UI_Btn_Hui_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqmgi1m", typeof(UI_Btn_Redpaper));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjurji84j", typeof(UI_Btn_close));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuyy3o52", typeof(UI_Btn_Huang_4));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuwmrb1v", typeof(UI_Btn_Hui_2));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuwmrb1n", typeof(UI_Btn_Huang_2));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6019", typeof(UI_Btn_miian_bottom));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqmgi1g", typeof(UI_Com_icon));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjui1uli2s", typeof(UI_Btn_Home_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjukuiw1", typeof(UI_Test_Button));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuhsv84f", typeof(UI_WaitControlUI));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjujj3m3m", typeof(UI_GoldBarCom));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjukuiw0", typeof(UI_WaitUI));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjutyy54q", typeof(UI_WaitLoginUI));
			// UI_word_item's CreateInstance casts the created object to UI_word_item, and that
			// cast only succeeds once this registration has run.
			UIObjectFactory.SetPackageItemExtension(UI_word_item.URL, typeof(UI_word_item));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuubrk47", typeof(UI_Btn_Tixian));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt601e", typeof(UI_Btn_inArmoury));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqmgi1f", typeof(UI_Btn_Home));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuwmrb1o", typeof(UI_Btn_Lv_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuyy3o50", typeof(UI_Btn_xz));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuww5ai2e", typeof(UI_Btn_Tip));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuh9wd48", typeof(UI_AutoCloseTipUI));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqmgi1i", typeof(UI_Btn_Huang_1));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuwmrb1w", typeof(UI_Btn_Jujue));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjutjrzi20", typeof(UI_word_bg));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuwmrb1p", typeof(UI_Btn_Left));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt605", typeof(UI_Btn_Add));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuyy3o54", typeof(UI_Com_icon_bz));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuubrk46", typeof(UI_Com_tixian));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6014", typeof(UI_Com_inArmoury));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6013", typeof(UI_Com_wuqi));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuwmrb1q", typeof(UI_Btn_Right));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjup0vv4d", typeof(UI_Btn_sign));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjui1uli2v", typeof(UI_ProgressBar2));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjupfj3i9j", typeof(UI_Click));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuwmrb1u", typeof(UI_Btn_Lv_2));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt6016", typeof(UI_Com_wuqi_bottom));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuyy3o51", typeof(UI_Btn_Set));
			UIObjectFactory.SetPackageItemExtension("ui://76o4yqjuqt601c", typeof(UI_Btn_Music));
		}
	}
}
