using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Xunit;

// One game at a time: two at once on this machine's two cores would slow each other's frames.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace extreamTTT.Tests
{
    /// <summary>
    /// Runs the real Game1 as Program does, with SDL's virtual game controllers standing in for the
    /// Xbox 360 pads, and steps a script once per Update. A script yields null to let a frame pass,
    /// or another script to run it in place.
    /// </summary>
    public class Driver : Game1
    {
        public enum Button { A, B, X, Y, Back, Guide, Start, LS, RS, LB, RB, Up, Down, Left, Right }

        static IntPtr sdl;
        delegate int AttachF(int type, int axes, int buttons, int hats);
        delegate IntPtr OpenF(int index);
        delegate int ButtonF(IntPtr joystick, int button, byte down);
        delegate int AxisF(IntPtr joystick, int axis, short value);
        static T Sdl<T>(string name) => Marshal.GetDelegateForFunctionPointer<T>(NativeLibrary.GetExport(sdl, name));

        readonly Stack<IEnumerator> scripts = new Stack<IEnumerator>();
        readonly List<IntPtr> pads = new List<IntPtr>();
        readonly int padCount;
        Exception failure;
        int frame;

        Driver(int padCount, Func<Driver, IEnumerable> script)
        {
            IsFixedTimeStep = false;
            this.padCount = padCount;
            scripts.Push(script(this).GetEnumerator());
        }

        /// <summary>
        /// Plays the script in a game of its own, in a child process: MonoGame cannot start a second
        /// game in a process. The script must capture nothing. Saves go to dataHome. Fails on a
        /// failed step, on an error that Game1 caught and would draw, and on a game that ended before
        /// its script did, unless endsGame.
        /// </summary>
        public static void Play(int padCount, Func<Driver, IEnumerable> script, string dataHome, bool endsGame = false)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(typeof(Driver).Assembly.Location);
            start.ArgumentList.Add(script.Method.DeclaringType.FullName);
            start.ArgumentList.Add(script.Method.Name);
            start.ArgumentList.Add(padCount.ToString());
            start.Environment["XDG_DATA_HOME"] = dataHome;
            using (Process child = Process.Start(start))
            {
                Task<string> error = child.StandardError.ReadToEndAsync();
                string output = child.StandardOutput.ReadToEnd();
                child.WaitForExit();
                output += error.Result;
                Assert.True(child.ExitCode == (endsGame ? 3 : 0), "exit code " + child.ExitCode + "\n" + output);
            }
        }

        /// <summary>
        /// The child's side of Play: args are the script's class, its method and the pad count.
        /// </summary>
        static int Main(string[] args)
        {
            string bundled = Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-x64", "native", "libSDL2-2.0.so.0");
            sdl = File.Exists(bundled) ? NativeLibrary.Load(bundled) : NativeLibrary.Load("libSDL2-2.0.so.0");
            Type type = typeof(Driver).Assembly.GetType(args[0]);
            MethodInfo method = type.GetMethod(args[1], Members);
            object target = method.IsStatic ? null : Activator.CreateInstance(type, true);
            using (Driver game = new Driver(int.Parse(args[2]), method.CreateDelegate<Func<Driver, IEnumerable>>(target)))
            {
                game.Run();
                if (game.failure != null)
                {
                    Console.WriteLine("FAILED at frame " + game.frame + ": " + game.failure);
                    return 1;
                }
                foreach (string error in game.code4s)
                    Console.WriteLine("GAME ERROR: " + error);
                if (game.code4s.Count > 0)
                    return 2;
                return game.scripts.Count > 0 ? 3 : 0;
            }
        }

        protected override void Update(GameTime gameTime)
        {
            frame++;
            if (frame == 1)
                for (int i = 0; i < padCount; i++)
                    pads.Add(Sdl<OpenF>("SDL_JoystickOpen")(Sdl<AttachF>("SDL_JoystickAttachVirtual")(1, 6, 15, 0)));
            try
            {
                Step();
            }
            catch (Exception e)
            {
                failure = e;
                Exit();
            }
            base.Update(gameTime);
        }

        void Step()
        {
            while (scripts.Count > 0)
            {
                if (failure != null)
                    return;
                if (!scripts.Peek().MoveNext())
                {
                    scripts.Pop();
                    continue;
                }
                if (scripts.Peek().Current is IEnumerable inner)
                {
                    scripts.Push(inner.GetEnumerator());
                    continue;
                }
                return;
            }
            Exit();
        }

        public IEnumerable Wait(int frames)
        {
            for (int i = 0; i < frames; i++)
                yield return null;
        }

        public IEnumerable Until(Func<bool> condition, int maxFrames = 2000)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < maxFrames, "condition not met within " + maxFrames + " frames, state " + gameState);
                yield return null;
            }
        }

        public IEnumerable UntilState(GameState state, int maxFrames = 2000) => Until(() => gameState == state, maxFrames);

        /// <summary>
        /// Down for two Updates and up for two, so that SDL's once-a-pass input is seen.
        /// </summary>
        public IEnumerable Press(int pad, Button button)
        {
            Sdl<ButtonF>("SDL_JoystickSetVirtualButton")(pads[pad - 1], (int)button, 1);
            yield return Wait(2);
            Sdl<ButtonF>("SDL_JoystickSetVirtualButton")(pads[pad - 1], (int)button, 0);
            yield return Wait(2);
        }

        /// <summary>
        /// Axis 0/1 is the left stick (y up), 4/5 the triggers; 0..1 or -1..1.
        /// </summary>
        public void SetAxis(int pad, int axis, float value)
        {
            if (axis == 1)
                value = -value;
            Sdl<AxisF>("SDL_JoystickSetVirtualAxis")(pads[pad - 1], axis, (short)Math.Clamp(value * 32767, -32768, 32767));
        }

        /// <summary>
        /// Steers pad's ship with the left stick until its centre is within 6 pixels of target.
        /// </summary>
        public IEnumerable Steer(int pad, Vector2 target)
        {
            for (int i = 0; ; i++)
            {
                Vector2 d = target - Get<Vector2>(level_Multi.players[pad - 1], "position");
                Assert.True(i < 1500, "ship did not reach " + target);
                if (d.Length() < 6)
                    break;
                SetAxis(pad, 0, Push(d.X));
                SetAxis(pad, 1, -Push(d.Y));
                yield return null;
            }
            SetAxis(pad, 0, 0);
            SetAxis(pad, 1, 0);
            yield return Wait(2);
        }

        static float Push(float d) => Math.Abs(d) < 3 ? 0 : Math.Sign(d) * Math.Clamp(Math.Abs(d) / 60, 0.35f, 1);

        /// <summary>
        /// A fresh XDG_DATA_HOME for a child's saves.
        /// </summary>
        public static string NewDataHome() => Directory.CreateTempSubdirectory("extreamTTT").FullName;

        /// <summary>
        /// Where the save device keeps a save file; in a child, dataHome is null and its own is taken.
        /// </summary>
        public static string SaveFile(string name, string dataHome = null) =>
            Path.Combine(dataHome ?? Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "extreamTTT", "TTT_Save", name);

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Reads a field that the game keeps private.
        /// </summary>
        public static T Get<T>(object owner, string field) => (T)Field(owner, field).GetValue(owner);

        public static void Set(object owner, string field, object value) => Field(owner, field).SetValue(owner, value);

        static FieldInfo Field(object owner, string field)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
                if (t.GetField(field, Members) is FieldInfo f)
                    return f;
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        /// <summary>
        /// Calls a method that the game keeps private.
        /// </summary>
        public static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, Members).Invoke(owner, args);
    }
}
