/*
 * Typed wrapper over a FairyGUI label. ConstructFromXML binds child 0 as a loader and child 1 as a
 * graph. Reordering or retyping these children in the package makes the casts throw.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ZhuJieMian
{
	public class UI_build : GLabel
	{
		public const string URL = "ui://5buhelmpven0i4r";

		public GLoader m_loader;
		public GGraph m_effect;
		public static UI_build CreateInstance()
		{
			return (UI_build)UIPackage.CreateObject("主界面", "build");
		}
		public UI_build()
		{
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_loader = (GLoader)GetChildAt(0);
			m_effect = (GGraph)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
