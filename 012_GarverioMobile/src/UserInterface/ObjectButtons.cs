using System.Drawing;
using System.Windows.Forms;
using Garverio.Mobile.Metadata;

namespace Garverio.Mobile.UserInterface
{
    /// <summary>
    /// Button of the buttons grid: placed in the panel at the given bounds, with the colours and
    /// font style that the host sends for the category or plate.
    /// </summary>
    public class GridButton : ImageButton
    {
        public GridButton(string text, Panel panel, Rectangle bounds, Color backColor, Color foreColor, FontStyle fontStyle, float fontSize)
        {
            Text = text;
            Bounds = bounds;
            BackgroundColor = backColor;
            ForegroundColor = foreColor;
            Font = new Font(FontFamily.GenericSansSerif, fontSize, fontStyle);
            panel.Controls.Add(this);
        }
    }

    public class RootCategoryButton : GridButton
    {
        private RootCategory _rootCategory;

        public RootCategoryButton(RootCategory rootCategory, Panel panel, Rectangle bounds, Color backColor, Color foreColor, FontStyle fontStyle, float fontSize)
            : base(rootCategory.Name, panel, bounds, backColor, foreColor, fontStyle, fontSize)
        {
            _rootCategory = rootCategory;
        }

        public RootCategory RootCategory
        {
            get { return _rootCategory; }
        }
    }

    public class SubCategoryButton : GridButton
    {
        private SubCategory _subCategory;

        public SubCategoryButton(SubCategory subCategory, Panel panel, Rectangle bounds, Color backColor, Color foreColor, FontStyle fontStyle, float fontSize)
            : base(subCategory.Name, panel, bounds, backColor, foreColor, fontStyle, fontSize)
        {
            _subCategory = subCategory;
        }

        public SubCategory SubCategory
        {
            get { return _subCategory; }
        }
    }

    public class PlateButton : GridButton
    {
        private Plate _plate;

        public PlateButton(Plate plate, Panel panel, Rectangle bounds, Color backColor, Color foreColor, FontStyle fontStyle, float fontSize)
            : base(plate.Name, panel, bounds, backColor, foreColor, fontStyle, fontSize)
        {
            _plate = plate;
        }

        public Plate Plate
        {
            get { return _plate; }
        }
    }

    public class FavPageButton : GridButton
    {
        private FavPage _favPage;

        public FavPageButton(FavPage favPage, Panel panel, Rectangle bounds, Color backColor, Color foreColor, FontStyle fontStyle, float fontSize)
            : base(favPage.Description, panel, bounds, backColor, foreColor, fontStyle, fontSize)
        {
            _favPage = favPage;
        }

        public FavPage FavPage
        {
            get { return _favPage; }
        }
    }
}
