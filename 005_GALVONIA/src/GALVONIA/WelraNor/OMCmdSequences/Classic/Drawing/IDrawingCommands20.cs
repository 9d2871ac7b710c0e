/*
 * Extends the basic drawing set with shape commands for rectangles, rounded rectangles, circles
 * and ellipses. Each shape comes as a pair of overloads: a short one with position and size only,
 * and a long one that also takes a ShapeFrameColor and a ShapeFillColor. All return an ICommand
 * like the inherited line, pixel, polygon and icon methods.
 */
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Drawing
{
	/// <summary>
	/// All the drawing commands for the newer anodized classic terminals
	/// </summary>
	public interface IDrawingCommands20 : IDrawingCommands
	{
		ICommand DrawRectangle(int xPos, int yPos, int width, int height);
		ICommand DrawRectangle(int xPos, int yPos, int width, int height, ShapeFrameColor frameColor, ShapeFillColor fillColor);

		ICommand DrawRoundedRectangle(int xPos, int yPos, int width, int height, int radius);
		ICommand DrawRoundedRectangle(int xPos, int yPos, int width, int height, int radius, ShapeFrameColor frameColor, ShapeFillColor fillColor);

		ICommand DrawCircle(int xPos, int yPos, int radius);
		ICommand DrawCircle(int xPos, int yPos, int radius, ShapeFrameColor frameColor, ShapeFillColor fillColor);
		
		ICommand DrawEllipse(int xPos, int yPos, int width, int height);
		ICommand DrawEllipse(int xPos, int yPos, int width, int height, ShapeFrameColor frameColor, ShapeFillColor fillColor);
	}
}
