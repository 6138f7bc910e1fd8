using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace FengMian
{
	// Generated code, don't modify.
	public class FengMianBinder
	{
		/// <summary>
		/// Registers the loading screen types. It must run before CoverUI is created, since its
		/// progress bar child is cast to UI_ProgressBar1.
		/// </summary>
		public static void BindAll()
		{
			// CoverUI's own cast at child 2 fails unless the progress bar type below is also
			// registered first.
			UIObjectFactory.SetPackageItemExtension(UI_CoverUI.URL, typeof(UI_CoverUI));
			UIObjectFactory.SetPackageItemExtension(UI_ProgressBar1.URL, typeof(UI_ProgressBar1));
		}
	}

    // Generated code, don't modify.
    public class UI_CoverUI : GComponent
    {
        public const string URL = "ui://6c5b95ssomls0";

        public GGraph m_bg;
        public UI_ProgressBar1 m_progressbar;
        public GTextField m_text;
        public GImage m_jkzg;
        /// <summary>
        /// Create a new instance of UI_CoverUI.
        /// </summary>
        public static UI_CoverUI CreateInstance()
        {
            return (UI_CoverUI)UIPackage.CreateObject("封面", "CoverUI");
        }

        public UI_CoverUI()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is left unbound. The four bindings follow the designer order from index 1 to
            // 4.
            m_bg = (GGraph)GetChildAt(1);
            m_progressbar = (UI_ProgressBar1)GetChildAt(2);
            m_text = (GTextField)GetChildAt(3);
            m_jkzg = (GImage)GetChildAt(4);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }

    // Generated code, don't modify.
    public class UI_ProgressBar1 : GProgressBar
    {
        public const string URL = "ui://6c5b95ssfo0jb";

        public GImage m_bar;
        /// <summary>
        /// Create a new instance of UI_ProgressBar1.
        /// </summary>
        public static UI_ProgressBar1 CreateInstance()
        {
            // Uses the same package name as CoverUI. The cast requires FengMianBinder to have run.
            return (UI_ProgressBar1)UIPackage.CreateObject("封面", "ProgressBar1");
        }

        public UI_ProgressBar1()
        {
        }

        /// <summary>
        /// This function will be called when this instance is added to display list .
        /// @see UIObjectFactory
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            // The base GProgressBar setup runs first, and it builds the children read below.
            base.ConstructFromXML(xml);

            // Only child 1 is bound. Moving the bar image in the designer would change what this
            // field points to.
            m_bar = (GImage)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
