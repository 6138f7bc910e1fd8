// Stands in for XLua's LuaEnv, handing the Lua work on to MoonSharp.
using System.Collections.Generic;
using System.Text;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Loaders;

namespace XLua
{
    public class LuaTable { }

    public class LuaEnv
    {
        public delegate byte[] CustomLoader(ref string filepath);

        readonly Script script = new Script();
        readonly List<CustomLoader> loaders = new List<CustomLoader>();

        public LuaEnv()
        {
            script.Options.ScriptLoader = new Loader(loaders);
        }

        public void AddLoader(CustomLoader loader) => loaders.Add(loader);

        /// <summary>
        /// The env argument is ignored in this stub, so the chunk runs in MoonSharp's global table,
        /// unlike XLua, which runs it with that table as its environment.
        /// </summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            DynValue result = script.DoString(chunk, null, chunkName);
            return new object[] { result.ToObject() };
        }

        public void Tick() { }

        public void Dispose() { }

        /// <summary>require finds a module through the loaders added with AddLoader.</summary>
        class Loader : ScriptLoaderBase
        {
            readonly List<CustomLoader> loaders;
            public Loader(List<CustomLoader> loaders) { this.loaders = loaders; }

            public override string ResolveModuleName(string modname, Table globalContext) => modname;

            public override bool ScriptFileExists(string name) => Find(name) != null;

            public override object LoadFile(string file, Table globalContext) => Encoding.UTF8.GetString(Find(file));

            byte[] Find(string name)
            {
                foreach (CustomLoader loader in loaders)
                {
                    string path = name;
                    try
                    {
                        byte[] bytes = loader(ref path);
                        if (bytes != null) return bytes;
                    }
                    catch (System.IO.IOException)
                    {
                    }
                }
                return null;
            }
        }
    }
}
