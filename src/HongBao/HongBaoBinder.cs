/*
 * Maps package item URLs of this UI package to C# subclasses through FairyGUI's UIObjectFactory.
 * When FairyGUI then builds one of those items, through a CreateInstance method or as a child
 * inside another component, it creates the subclass and runs its ConstructFromXML to fill the
 * typed fields. BindAll only records mappings and creates nothing, so it has to run before any of
 * these components is built. A component built earlier comes out as its plain base type, and the
 * casts in CreateInstance or in a parent's ConstructFromXML then fail.
 */
using FairyGUI;
namespace HongBao
{
    public class HongBaoBinder
    {
        /// <summary>
        /// Order inside the method does not matter, since nothing is created here. What matters is
        /// that the whole method has run before the first CreateObject call for any item listed
        /// below. Each entry pairs one URL with one type.
        /// </summary>
        public static void BindAll()
        {
			// Entries that pass the class's own URL constant stay in step with that class. Entries
			// written as a string literal must equal the package item's URL exactly, or that item
			// is not bound and is built as its base type.
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_hongbaolist_item.URL, typeof(HongBao.UI_hongbaolist_item));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k4f", typeof(HongBao.UI_MyRecordUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k3z", typeof(HongBao.UI_Guoguanhongbao));
			// UI_ActivityInfoUI casts its child 1 to UI_ActivityInfoCom, so this entry has to be
			// in place before any ActivityInfoUI is created, or that cast throws
			// InvalidCastException.
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_ActivityInfoCom.URL, typeof(HongBao.UI_ActivityInfoCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k3r", typeof(HongBao.UI_CunQianGuaiUI));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_fuzhi.URL, typeof(HongBao.UI_Btn_fuzhi));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndambp30", typeof(HongBao.UI_Com_Tixian_Disc));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k52", typeof(HongBao.UI_Btn_mine_3));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzya", typeof(HongBao.UI_InviteFriendUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2o", typeof(HongBao.UI_Com_yq_head));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k4g", typeof(HongBao.UI_minemoney_2));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_fanhui_black.URL, typeof(HongBao.UI_Btn_fanhui_black));
			// UI_Btn_gbhongbao_2 reads its icon child as a GLoader, while the other gbhongbao
			// buttons read a GImage, so its package item must hold a loader at child 0.
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_gbhongbao_2.URL, typeof(HongBao.UI_Btn_gbhongbao_2));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjzl83j", typeof(HongBao.UI_cunqian_1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k4n", typeof(HongBao.UI_Btn_mine_2));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyb", typeof(HongBao.UI_InviteFriendCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy2", typeof(HongBao.UI_GetMoneyMainUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2i", typeof(HongBao.UI_Com_tixianfuzhi_2));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2p", typeof(HongBao.UI_Com_yq_head_mask));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy3", typeof(HongBao.UI_GetMoneyMainCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjzl83k", typeof(HongBao.UI_Btn_guanbi2));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb1y", typeof(HongBao.UI_ProgressBar1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k54", typeof(HongBao.UI_bindwechat_qainbao));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyc", typeof(HongBao.UI_RedPacketUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2b", typeof(HongBao.UI_Com_tx_head_mask));
			// This entry and the first one bind UI_Btn_mine_list and UI_hongbaolist_item. Their
			// SetItem reads per-option counts from TeldanexRedPacketManager, and it can only be
			// called on objects the factory built as these subclasses.
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_mine_list.URL, typeof(HongBao.UI_Btn_mine_list));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndqmgi19", typeof(HongBao.UI_Btn_shouxia));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_gbhongbao_3.URL, typeof(HongBao.UI_Btn_gbhongbao_3));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_cunqian_1.URL, typeof(HongBao.UI_Btn_cunqian_1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb1z", typeof(HongBao.UI_Com_daka));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k3u", typeof(HongBao.UI_GongxiHuodeUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k55", typeof(HongBao.UI_agreement_qianbao));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyd", typeof(HongBao.UI_RedPacketCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy4", typeof(HongBao.UI_InvitationCodeUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2c", typeof(HongBao.UI_Com_tx_head));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_fanhui.URL, typeof(HongBao.UI_Btn_fanhui));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_agree.URL, typeof(HongBao.UI_Btn_agree));
			// UI_Btn_BingdingWeiChart and UI_Btn_Jiesuanxieyi derive from GComponent rather than
			// GButton, so they carry no button controller or click state of their own.
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_BingdingWeiChart.URL, typeof(HongBao.UI_Btn_BingdingWeiChart));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy5", typeof(HongBao.UI_InvitationCodeCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjzl83m", typeof(HongBao.UI_cunqian_2));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_Jiesuanxieyi.URL, typeof(HongBao.UI_Btn_Jiesuanxieyi));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k56", typeof(HongBao.UI_ClickMoney));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k4q", typeof(HongBao.UI_MyWalletUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzye", typeof(HongBao.UI_RedPacketDetailsUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndyp7g2s", typeof(HongBao.UI_Com_Tixian_List));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_guanbi.URL, typeof(HongBao.UI_Btn_guanbi));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy6", typeof(HongBao.UI_GetMoneyListUI));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_cunqian_2.URL, typeof(HongBao.UI_Btn_cunqian_2));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_gbhongbao_1.URL, typeof(HongBao.UI_Btn_gbhongbao_1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k4r", typeof(HongBao.UI_minemoney_1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyf", typeof(HongBao.UI_RedPacketDetailsCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2e", typeof(HongBao.UI_Btn_xianetixian));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndyp7g2v", typeof(HongBao.UI_Com_Tixian_Prog));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_gbhongbao_4.URL, typeof(HongBao.UI_Btn_gbhongbao_4));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndqmgi14", typeof(HongBao.UI_Btn_lijitixian));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_cunqian_3.URL, typeof(HongBao.UI_Btn_cunqian_3));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy7", typeof(HongBao.UI_GetMoneyListCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndwmrb2f", typeof(HongBao.UI_Com_tixianfuzhi_1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndqmgio", typeof(HongBao.UI_Btn_tixianjilu));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k50", typeof(HongBao.UI_Btn_mine_1));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyg", typeof(HongBao.UI_ClockInTaskUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k4l", typeof(HongBao.UI_Com_mine_list));
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_Btn_gbhongbao_lingqu.URL, typeof(HongBao.UI_Btn_gbhongbao_lingqu));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndqmgi15", typeof(HongBao.UI_Com_tixian_item));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndui5k3y", typeof(HongBao.UI_GuoguanhongbaoUI));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzyh", typeof(HongBao.UI_ClockInTaskCom));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy8", typeof(HongBao.UI_GetMoneyRecord));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndambp2z", typeof(HongBao.UI_Com_Tixian_Cond));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndqmgi1e", typeof(HongBao.UI_Btn_tixian));
			UIObjectFactory.SetPackageItemExtension("ui://4e681sndjqzy9", typeof(HongBao.UI_GetMoneyRecordCom));
			// Together with the UI_ActivityInfoCom entry, this lets
			// UI_ActivityInfoUI.CreateInstance return a typed tree with m_com already filled in.
			UIObjectFactory.SetPackageItemExtension(HongBao.UI_ActivityInfoUI.URL, typeof(HongBao.UI_ActivityInfoUI));
        }
    }
}
