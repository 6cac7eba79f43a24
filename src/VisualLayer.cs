/*
 * Hosts one DrawingVisual as its single visual child and lets callers redraw it between
 * BeginDrawing and EndDrawing, which replaces its content.
 */
using System.Windows;
using System.Windows.Media;

namespace EyeMoTMouse
{
    /// <summary>
    /// A UIElement representing a visual layer to draw upon.
    /// </summary>
    public class VisualLayer : FrameworkElement
    {
        private readonly DrawingVisual drawingVisual = new();
        /// <summary>
        /// Non-null only between BeginDrawing and EndDrawing; the draw methods silently do nothing
        /// while it is null.
        /// </summary>
        private DrawingContext drawingContext;

        public VisualLayer()
        {
            AddVisualChild(drawingVisual);
        }

        public void BeginDrawing()
        {
            // Each RenderOpen discards what the visual showed before, so every Begin/End pair
            // redraws the whole layer.
            drawingContext = drawingVisual.RenderOpen(); // Open drawing layer
        }

        public void DrawLine(Point startPoint, Point endPoint, Pen pen)
        {
            drawingContext?.DrawLine(pen, startPoint, endPoint);
        }

        public void DrawEllipse(Brush brush, Pen pen, Point center, double radiusX, double radiusY)
        {
            drawingContext?.DrawEllipse(brush, pen, center, radiusX, radiusY);
        }

        public void EndDrawing()
        {
            if (drawingContext != null)
            {
                drawingContext.Close(); // Close drawing layer
                // Cleared so that later draw calls are ignored until BeginDrawing runs again.
                drawingContext = null;
            }
        }

        public void Clear()
        {
            // Replaces the content with a transparent rectangle the size of the element; disposing
            // the context closes it.
            using var dc = drawingVisual.RenderOpen();
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, ActualWidth, ActualHeight));
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            ArgumentOutOfRangeException.ThrowIfNotEqual(index, 0);
            return drawingVisual;
        }
    }
}
