/*
 * Loads the six UI packages once and binds the generated classes. It then builds one instance of
 * every UI_ subclass of GObject in the assembly through its static CreateInstance, checks that the
 * instance has exactly that type, and disposes it.
 */
using System;
using System.Linq;
using System.Reflection;
using FairyGUI;
using Xunit;

namespace Tests
{
    /// <summary>The six package descriptions build every generated UI_* class with its casts holding.</summary>
    [Collection("Game statics")]
    public class UIPackageTests
    {
        static readonly string[] Packages = { "UI/AllGlobal", "UI/FengMian", "UI/ZhuJieMian", "UI/HongBao", "UI/Game", "UI/Chat" };

        static UIPackageTests()
        {
            foreach (string p in Packages) UIPackage.AddPackage(p);
            FairyGUIBinders.bindAll();
        }

        [Fact]
        public void EveryRegisteredComponentBuilds()
        {
            Type[] views = typeof(FairyGUIBinders).Assembly.GetTypes()
                .Where(t => typeof(GObject).IsAssignableFrom(t) && t.Name.StartsWith("UI_")).ToArray();
            // The count is pinned, so adding or removing a generated UI_ class means changing this
            // number.
            Assert.Equal(238, views.Length);
            foreach (Type t in views)
            {
                MethodInfo create = t.GetMethod("CreateInstance", BindingFlags.Public | BindingFlags.Static);
                Assert.True(create != null, t.FullName + " has no CreateInstance");
                object obj;
                try
                {
                    obj = create.Invoke(null, null);
                }
                catch (TargetInvocationException e)
                {
                    // Unwraps the reflection wrapper, so a failure names the class and the real
                    // error.
                    throw new Exception(t.FullName + ": " + e.InnerException.Message, e.InnerException);
                }
                Assert.IsType(t, obj);
                ((GObject)obj).Dispose();
            }
        }
    }
}
