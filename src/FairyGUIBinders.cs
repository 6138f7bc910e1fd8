/// <summary>
/// Runs the BindAll of six UI package binders in sequence, giving startup one call for all of them.
/// </summary>
public class FairyGUIBinders
{
    public static void bindAll()
    {
        AllGlobal.AllGlobalBinder.BindAll();
        Chat.ChatBinder.BindAll();
        Game.GameBinder.BindAll();
        ZhuJieMian.ZhuJieMianBinder.BindAll();
		FengMian.FengMianBinder.BindAll();
		HongBao.HongBaoBinder.BindAll();
	}
}
