/*
 * Places an image centred on a point in a Canvas and plays a one-shot effect on it. Over 0.3
 * seconds it fades in and grows while spinning endlessly. It then holds for one second, and over
 * one more second fades out and shrinks to zero. The constructor does all the setup and starts the
 * animation, and the fade-out's Completed handler detaches the element from the canvas.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace EyeMoTMouse
{
    /// <summary>
    /// A UI image that animates itself.
    /// 
    /// Responsibility:
    /// - Load an image given its relative path
    /// - Enter the canvas with an animation until dissapearing
    /// 
    /// </summary>
    public class AnimatedImage : Image
    {
        /// <summary>
        /// Top-left corner that centres the initial size on the requested point; both the grow and
        /// the shrink animations are positioned relative to it.
        /// </summary>
        private Point initialPos;
        /// <summary>
        /// Picks the spin direction: one entry is chosen at random, giving +360 or -360 degrees per
        /// turn.
        /// </summary>
        private readonly double[] SIGN = [1, -1];


        private Size _growSize;
        private readonly Canvas _parentCanvas;

        public AnimatedImage(string imagePath, Point position, Size initialSize, Size growSize, Canvas parentCanvas)
        {
            _parentCanvas = parentCanvas;
            _growSize = growSize;

            // Load Image
            var bitmap = new BitmapImage(new Uri(imagePath, UriKind.Relative));

            Source = bitmap;
            Width = initialSize.Width;
            Height = initialSize.Height;
            Opacity = 0;

            // Set Position
            this.RenderTransformOrigin = new Point(0.5, 0.5); // middle center to rotate animate
            // Example: position (100,100) with a 20x20 initial size gives initialPos (90,90).
            initialPos.X = position.X - this.Width * 0.5f;
            initialPos.Y = position.Y - this.Height * 0.5f;
            Canvas.SetLeft(this, initialPos.X);
            Canvas.SetTop(this, initialPos.Y);

            _parentCanvas.Children.Add(this);

            // Grow + Spin + Opacity
            StartAnimation();
        }

        private void StartAnimation()
        {
            // Transition -----------
            var opacityAnimationIn = new DoubleAnimation
            {
                From = 0.0,
                To = 1.0,
                Duration = TimeSpan.FromSeconds(0.3),
                FillBehavior = FillBehavior.HoldEnd
            };

            var opacityAnimationOut = new DoubleAnimation
            {
                From = 1.0,
                To = 0.0,
                Duration = TimeSpan.FromSeconds(1),
                FillBehavior = FillBehavior.HoldEnd
            };

            //Rotate ---------
            var rotation = new RotateTransform();
            this.RenderTransform = rotation;

            Random random = new();
            double ROT_DEG = SIGN[random.Next(SIGN.Length)] * 360;
            DoubleAnimation rotateAnimation = new()
            {
                From = 0,
                To = ROT_DEG,
                Duration = TimeSpan.FromSeconds(1),
                RepeatBehavior = RepeatBehavior.Forever
            };

            // The spin repeats forever and is never stopped; only the element's removal from the
            // canvas ends it.
            rotation.BeginAnimation(RotateTransform.AngleProperty, rotateAnimation);

            // Callbacks --------------

            opacityAnimationIn.Completed += async (sender, e) =>
            {
                // Delay
                await Task.Delay(1000);

                //Animate out
                BeginAnimation(OpacityProperty, opacityAnimationOut);
                // These animations have no From, so they start from the values held by the grow
                // animations and end at zero size and back at initialPos.
                BeginAnimation(WidthProperty, new DoubleAnimation(0.0, TimeSpan.FromSeconds(1)));
                BeginAnimation(HeightProperty, new DoubleAnimation(0.0, TimeSpan.FromSeconds(1)));

                BeginAnimation(Canvas.LeftProperty, new DoubleAnimation(initialPos.X, TimeSpan.FromSeconds(1)));
                BeginAnimation(Canvas.TopProperty, new DoubleAnimation(initialPos.Y, TimeSpan.FromSeconds(1)));
            };

            // Only the fade-out completing removes the image, so the element stays on the canvas
            // until the whole sequence has played.
            opacityAnimationOut.Completed += (sender, e) =>
            {
                // Remove when animations end
                _parentCanvas.Children.Remove(this);
            };

            BeginAnimation(OpacityProperty, opacityAnimationIn);
            BeginAnimation(WidthProperty, new DoubleAnimation(_growSize.Width, TimeSpan.FromSeconds(0.3)));
            BeginAnimation(HeightProperty, new DoubleAnimation(_growSize.Height, TimeSpan.FromSeconds(0.3)));

            // Continuing the example with a 60x60 grow size, Left and Top move from 90 to 60 while
            // the width goes from 20 to 60.
            BeginAnimation(Canvas.LeftProperty, new DoubleAnimation(initialPos.X - _growSize.Width * 0.5, TimeSpan.FromSeconds(0.3)));
            BeginAnimation(Canvas.TopProperty, new DoubleAnimation(initialPos.Y - _growSize.Height * 0.5, TimeSpan.FromSeconds(0.3)));
        }
    }
}
