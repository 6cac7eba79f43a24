/*
 * Shows a white drawing canvas with a debug window to its right: each left click draws a segment
 * from the previous click to the new point, marks it with a red dot, places an image there and
 * prints the point, while a right click clears the drawn layer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EyeMoTMouse
{
    /// <summary>
    /// Does the host program's part: a left click draws a line to the point, pops the image there
    /// and prints the point; a right click clears the drawing.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var application = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };
            var visualLayer = new VisualLayer();
            var canvas = new Canvas { Background = Brushes.White };
            canvas.Children.Add(visualLayer);
            var window = new Window { Title = "EyeMoTMouse", Left = 0, Top = 0, Width = 640, Height = 480, Content = canvas };
            var debugWindow = new DebugWindow { Left = 640, Top = 0, Width = 320, Height = 480 };
            // Starts at the canvas origin, so the first left click draws its segment from (0,0);
            // it is updated after every click.
            var previousPoint = new Point(0, 0);

            canvas.MouseLeftButtonDown += (sender, e) =>
            {
                var point = e.GetPosition(canvas);

                visualLayer.BeginDrawing();
                visualLayer.DrawLine(previousPoint, point, new Pen(Brushes.Black, 2));
                visualLayer.DrawEllipse(Brushes.Red, null, point, 4, 4);
                visualLayer.EndDrawing();
                previousPoint = point;

                _ = new AnimatedImage("placeholder.png", point, new Size(0, 0), new Size(64, 64), canvas);
                debugWindow.SetText("Click at " + point.ToString());
            };
            // Only the layer is cleared here; images already added to the canvas are left as they
            // are.
            canvas.MouseRightButtonDown += (sender, e) => visualLayer.Clear();

            debugWindow.Show();
            // Because ShutdownMode is OnMainWindowClose, closing this main window ends the
            // application even while the debug window stays open.
            application.Run(window);
        }
    }
}
