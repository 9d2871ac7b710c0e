/*
 * Describes one grid button by what it points at and how it is drawn. The target is the pair of a
 * GridButtonType and an ObjectId, and the look is a background colour, a font colour and a
 * FontStyle. GridButtonInfoList finds buttons by that same pair, so both values must be set for a
 * lookup to match.
 */
using System.Drawing;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class GridButtonInfo : BaseObject{

        private GridButtonType gridButtonType;
        private int objectId;
        /// <summary>
        /// Spelled backgroudColor here but exposed as BackgroundColor below.
        /// </summary>
        private Color backgroudColor;
        private Color fontColor;
        private FontStyle fontStyle;

        /// <summary>
        /// Color is a struct, so both colours are copied in by value.
        /// </summary>
        public GridButtonInfo(GridButtonType _gridButtonType, int _objectId, Color _backColor, Color _fontColor, FontStyle _fontStyle)
        {
            gridButtonType = _gridButtonType;
            objectId = _objectId;
            backgroudColor = _backColor;
            fontColor = _fontColor;
            fontStyle = _fontStyle;
        }

        public GridButtonType GridButtonType
        {
            get { return gridButtonType; }
            set { gridButtonType = value; }
        }

        public int ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        public Color BackgroundColor
        {
            get { return backgroudColor; }
            set { backgroudColor = value; }
        }

        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }
    }
}
