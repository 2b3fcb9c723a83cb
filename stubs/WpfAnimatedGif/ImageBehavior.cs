// Stand-in for the outside library WpfAnimatedGif, which no registry serves. Written from the
// program's callers: SetAnimatedSource(image, source) shows the source in the Image and, where it is
// a GIF of several frames, plays the frames over and over; null stops and clears it.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached(
            "AnimatedSource", typeof(ImageSource), typeof(ImageBehavior),
            new PropertyMetadata(null, (d, e) => Show(d as Image, e.NewValue as ImageSource)));

        public static ImageSource GetAnimatedSource(Image image)
        {
            return (ImageSource)image.GetValue(AnimatedSourceProperty);
        }

        public static void SetAnimatedSource(Image image, ImageSource value)
        {
            image.SetValue(AnimatedSourceProperty, value);
        }

        private static void Show(Image image, ImageSource source)
        {
            if (image == null)
            {
                return;
            }
            image.BeginAnimation(Image.SourceProperty, null);
            image.Source = source;
            var bitmap = source as BitmapImage;
            if (bitmap == null || bitmap.UriSource == null)
            {
                return;
            }
            var decoder = BitmapDecoder.Create(bitmap.UriSource, BitmapCreateOptions.None, BitmapCacheOption.OnLoad) as GifBitmapDecoder;
            if (decoder == null || decoder.Frames.Count < 2)
            {
                return;
            }
            image.BeginAnimation(Image.SourceProperty, CreateAnimation(decoder));
        }

        /// <summary>Lays each frame over the picture so far, at its offset, and keeps it for its delay.</summary>
        private static ObjectAnimationUsingKeyFrames CreateAnimation(GifBitmapDecoder decoder)
        {
            BitmapFrame first = decoder.Frames[0];
            BitmapMetadata screen = null;
            try
            {
                screen = decoder.Metadata;
            }
            catch (NotSupportedException)
            {
                // Without the logical screen the first frame gives the size.
            }
            int width = Read(screen, "/logscrdesc/Width", first.PixelWidth);
            int height = Read(screen, "/logscrdesc/Height", first.PixelHeight);
            var animation = new ObjectAnimationUsingKeyFrames { RepeatBehavior = RepeatBehavior.Forever };
            var time = TimeSpan.Zero;
            BitmapSource canvas = null;
            foreach (BitmapFrame frame in decoder.Frames)
            {
                var metadata = (BitmapMetadata)frame.Metadata;
                var area = new Rect(Read(metadata, "/imgdesc/Left", 0), Read(metadata, "/imgdesc/Top", 0), frame.PixelWidth, frame.PixelHeight);
                var visual = new DrawingVisual();
                using (DrawingContext context = visual.RenderOpen())
                {
                    if (canvas != null)
                    {
                        context.DrawImage(canvas, new Rect(0, 0, width, height));
                    }
                    context.DrawImage(frame, area);
                }
                var picture = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
                picture.Render(visual);
                picture.Freeze();
                animation.KeyFrames.Add(new DiscreteObjectKeyFrame(picture, KeyTime.FromTimeSpan(time)));
                // Disposal 2 clears the frame's area before the next one; the others keep it.
                canvas = Read(metadata, "/grctlext/Disposal", 0) == 2 ? Clear(picture, area) : picture;
                // The delay is in hundredths of a second; browsers show 0 as 0.1 s.
                int delay = Read(metadata, "/grctlext/Delay", 10);
                time += TimeSpan.FromMilliseconds((delay == 0 ? 10 : delay) * 10);
            }
            animation.Duration = time;
            return animation;
        }

        private static BitmapSource Clear(BitmapSource picture, Rect area)
        {
            var visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.PushClip(new CombinedGeometry(GeometryCombineMode.Exclude, new RectangleGeometry(new Rect(0, 0, picture.PixelWidth, picture.PixelHeight)), new RectangleGeometry(area)));
                context.DrawImage(picture, new Rect(0, 0, picture.PixelWidth, picture.PixelHeight));
            }
            var cleared = new RenderTargetBitmap(picture.PixelWidth, picture.PixelHeight, 96, 96, PixelFormats.Pbgra32);
            cleared.Render(visual);
            cleared.Freeze();
            return cleared;
        }

        private static int Read(BitmapMetadata metadata, string query, int fallback)
        {
            object value = metadata != null && metadata.ContainsQuery(query) ? metadata.GetQuery(query) : null;
            return value == null ? fallback : Convert.ToInt32(value);
        }
    }
}
