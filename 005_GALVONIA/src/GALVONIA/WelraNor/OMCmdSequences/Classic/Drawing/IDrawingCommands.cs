using System.Drawing;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Drawing
{
	/// <summary>
	/// All the command for drawing on the classic terminal
	/// </summary>
	public interface IDrawingCommands
	{
		/// <summary>
		/// Draws a line between two absolute points
		/// </summary>
		/// <param name="startAbsolut">Point from where you would like to start</param>
		/// <param name="endAbsolut">Point where the line should end</param>
		ICommand DrawLine(bool setPixel, Point startAbsolut, Point endAbsolut);
		/// <summary>
		/// This command will create a pixel at the end of the terminal screen. <strong>(FOR NOW NOT WORKING)</strong>
		/// </summary>
		ICommand PixelReset(int xCoordinate, int yCoordinate);
		/// <summary>
		/// This command will create a pixel at the end of the terminal screen. <strong>(FOR NOW NOT WORKING)</strong>
		/// </summary>
		ICommand PixelSet(int xCoordinate, int yCoordinate);
		/// <summary>
		/// This command will draw a polygon
		/// </summary>
		/// <param name="setPixel">For some weird reason the terminal wants a bool stating if it's allowed to draw a pixel or not. Just set it to false.</param>
		/// <param name="points">The array of points containing the points from start to end. It should contain atleast 2 points.</param>
		/// <remarks>This will start drawing where you left, thus the first point in your array should be equal to the last point you want to connect to.</remarks>
		ICommand Polygon(bool setPixel, Point[] points);
		/// <summary>
		/// This command will draw a polygon with relative points
		/// </summary>
		/// <param name="setPixel">For some weird reason the terminal wants a bool stating if it's allowed to draw a pixel or not. Just set it to false.</param>
		/// <param name="points">The array of points containing the points from start to end. It should contain atleast 2 points.</param>
		/// <remarks>
		/// <para>
		/// This will start drawing where you left, thus the first point in your array should be equal to the last point you want to connect to.
		/// </para>
		/// <para>
		/// Points in this array are relative.
		///
		/// Points where positive values indicate to move to right, negative numbers to move to the left. In case of the y value the same
		/// applies to moving up and down.  
		/// </para>
		/// </remarks>
		ICommand PolygonRelative(bool setPixel, Point[] points);
		/// <summary>
		/// Show an icon
		/// </summary>
		/// <param name="fileName">The filename of the icon</param>
		ICommand ShowIcon(string fileName);

		/// <summary>
		/// Show an icon
		/// </summary>
		/// <param name="fileName">The filename of the image. The filename can have any of the following formats: xxxxxxxx.IMx or yyyyyyyy.MIx where xxxxxxxx represents a base name which may have up to 8 characters, yyyyyyyy represents a base name which may have up to four characters followed by the number of the image.</param>
		/// <param name="iconnr">Must be in the range 0 to 4. Indicates which part of the graphic should be displayed.</param>
		/// <param name="key">Defines the number returned when the touch key is pressed.</param>
		/// <param name="isEnterKey">if false, the key will internally be converted to 0D before handling to the sequence. Otherwise, the specified code is used.</param>
		/// <seealso cref="ICommand"/>
		ICommand ShowIcon(string fileName, byte iconnr, byte key, bool isEnterKey);
	}
}
