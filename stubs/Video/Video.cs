// Stand-in for XNA video playback, which MonoGame DesktopGL does not implement. It reads a video's .xnb,
// decodes nothing, and "plays" for the video's duration while showing one blank texture.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public class Video
    {
        internal static GraphicsDevice GraphicsDevice;
        public TimeSpan Duration { get; internal set; }
    }

    public class VideoPlayer : IDisposable
    {
        readonly Stopwatch clock = new Stopwatch();
        Texture2D texture;

        public Video Video { get; private set; }
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Before any Play, Video is null and reading State throws here, while XNA's VideoPlayer
        /// reports Stopped.
        /// </summary>
        public MediaState State => clock.IsRunning && clock.Elapsed < Video.Duration ? MediaState.Playing : MediaState.Stopped;

        public void Play(Video video)
        {
            Video = video;
            clock.Restart();
        }

        public Texture2D GetTexture() => texture ??= new Texture2D(Video.GraphicsDevice, 1, 1);

        public void Dispose()
        {
            texture?.Dispose();
            IsDisposed = true;
        }
    }

    class VideoReader : ContentTypeReader<Video>
    {
        [ModuleInitializer]
        internal static void Register() =>
            ContentTypeReaderManager.AddTypeCreator("Microsoft.Xna.Framework.Content.VideoReader", () => new VideoReader());

        protected override Video Read(ContentReader input, Video existingInstance)
        {
            var graphics = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            Video.GraphicsDevice = graphics.GraphicsDevice;
            input.ReadObject<string>(); // file name
            var video = new Video { Duration = TimeSpan.FromMilliseconds(input.ReadObject<int>()) };
            input.ReadObject<int>(); // width
            input.ReadObject<int>(); // height
            input.ReadObject<float>(); // frames per second
            input.ReadObject<int>(); // soundtrack type
            return video;
        }
    }
}
