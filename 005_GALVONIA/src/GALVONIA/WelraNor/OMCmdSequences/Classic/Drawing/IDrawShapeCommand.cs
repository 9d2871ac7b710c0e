using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Drawing
{
	/// <summary>
	/// With this command one is able to draw automated ellipses, rectangles, circles etc. You just have to follow the manuals parameters.
	/// </summary>
	public interface IDrawShapeCommand : ICommand, ISerialization
	{
		/// <summary>
		/// If true, the XPos and YPos are relative coordinates
		/// </summary>
		bool RelativeCoordinates { get; set;}
		/// <summary>
		/// If true, Radius is ignored and instead the height and width are being used for drawing the object
		/// </summary>
		bool IgnoreRadiusAndDrawEliptic { get; set;}
		/// <summary>
		/// The x position in pixels
		/// </summary>
		int XPos{ get; set;}
		/// <summary>
		/// The y position in pixels
		/// </summary>
		int YPos { get; set;}
		/// <summary>
		/// The radius if it is a circle
		/// </summary>
		int Radius { get; set;}
		/// <summary>
		/// The width of the object
		/// </summary>
		int Width { get; set;}
		/// <summary>
		/// The height of the object
		/// </summary>
		int Height { get; set;}
		/// <summary>
		/// Looking desc. at enum :)
		/// </summary>
		ShapeFillColor FillColor { get; set;}
		/// <summary>
		/// Looking desc. at enum :)
		/// </summary>
		ShapeFrameColor FrameColor{ get; set;}
	}
}
