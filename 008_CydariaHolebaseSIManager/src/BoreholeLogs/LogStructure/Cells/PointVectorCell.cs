/*
 * Turns a stored symbol key into a frozen drawing brush sized and placed inside a cell. BuildBrush
 * looks the key up in DataReader's point vector table, scales the cell size and padding by the
 * given ratios, and shrinks the symbol's viewport when it is too large. It then records the
 * viewport as Extents, caches a frozen copy of the brush, and sets offsets that centre the symbol
 * vertically and place it horizontally by the cell alignment. The cached brush is reused until
 * ClearContentCache resets it, and DataReader must be set before BuildBrush runs.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using System.Windows;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public class PointVectorCell : ISpecialCell
  {
    #region Members & Properties

    public DataReader DataReader { get; set; }
    private DrawingBrush _brush = null;

    /// <summary>
    /// Gets the drawing brush of the pattern
    /// </summary>
    public DrawingBrush Brush
    {
      get { return _brush; }
    }
    private System.Windows.Rect _extents;

    public System.Windows.Rect Extents
    {
      get { return _extents; }
    }

    private ScalingParameter _scale;

    /// <summary>
    /// Gets how the pattern should be scaled.
    /// </summary>
    public ScalingParameter Scale
    {
      get { return _scale; }
      set { _scale = value; }
    }

    private string _value;
    public string Value
    {
      get { return _value; }
    }

    private double _horizontalPadding;

    /// <summary>
    /// Sets/Gets the horizontal padding to apply to the pattern (in mm).
    /// </summary>
    public double HorizontalPadding
    {
      get { return _horizontalPadding; }
      set { _horizontalPadding = value; }
    }

    private double _verticalPadding;

    /// <summary>
    /// Sets/Gets the vertical padding to apply to the pattern (in mm).
    /// </summary>
    public double VerticalPadding
    {
      get { return _verticalPadding; }
      set { _verticalPadding = value; }
    }


    /// <summary>
    /// Set by BuildBrush so the symbol is vertically centred in the scaled cell height.
    /// </summary>
    private double _yOffset = 0;
    public double YOffset
    {
      get
      {
        return _yOffset;
      }
    }

    /// <summary>
    /// Set by BuildBrush as the padding offset plus the alignment offset from GetXOffset.
    /// </summary>
    private double _xOffset = 0;
    public double XOffset
    {
      get
      {
        return _xOffset;
      }
    }

    private HorizontalContentAlignment _horizontalCellAlignment;

    public HorizontalContentAlignment HorizontalCellAlignment
    {
        get
        {
            return _horizontalCellAlignment;
        }
        set
        {
            _horizontalCellAlignment = value;
        }
    }

    #endregion

    /// <summary>
    /// Creates a new <see cref="PointVectorCell" /> instance.
    /// </summary>
    public PointVectorCell(string value)
    {
      _value = value;
    }

    /// <summary>
    /// The next BuildBrush call rebuilds the brush; Extents and the offsets keep their old values
    /// until then.
    /// </summary>
    public void ClearContentCache()
    {
      _brush = null;
    }

    internal void BuildBrush(double fullWidth, double fullHeight, double widthRatio, double heightRatio )
    {
      // Runs only while no brush is cached; a key missing from the table leaves the brush null and
      // the earlier extents and offsets as they were.
      if (_brush == null && DataReader.PointVectorReader.PointVectors.ContainsKey(this.Value))
      {
        fullWidth *= widthRatio;
        fullHeight *= heightRatio;
        double height = fullHeight;
        double width = fullWidth;
        // Padding is scaled by the same ratios as the cell, e.g. width 20 with ratio 2 gives 40,
        // and padding 3 gives an offset of 6 and a total of 12.
        double xOffset = this.HorizontalPadding * widthRatio;
        double yOffset = this.VerticalPadding * heightRatio;
        double yPad = yOffset*2.0;
        double xPad = xOffset*2.0;

        PointVector pointVector = DataReader.PointVectorReader.PointVectors[this.Value];
        pointVector.BuildVectorBrush(this.Scale);
        // Padding on both sides is used only when it leaves positive room in both directions;
        // otherwise it is dropped entirely.
        if ((yPad < height) && (xPad<width))
        {
            height = height - yPad;
            width = width - xPad;
            this._xOffset = xOffset;
            this._yOffset = yOffset;
        }
        else
        {
            this._yOffset = 0;
            this._xOffset = 0;
        }
        // Negating the padding makes right-aligned symbols move in from the right edge.
        if (_horizontalCellAlignment == HorizontalContentAlignment.Right)
        {
          _xOffset = -_xOffset;
        }
        if (pointVector.VectorBrush.Viewport.Height > height ||
          pointVector.VectorBrush.Viewport.Width > width)
        {

            // use available width/height if viewport is too large
            this._extents = new System.Windows.Rect(0, 0, width, height);
            pointVector.SetViewPort(_extents, this.Scale);
        }

        //NB "new Rect" prevents clipping the extents with the parent layout scholumnheight 
        this._extents = new System.Windows.Rect(
            pointVector.VectorBrush.Viewport.Left,
            pointVector.VectorBrush.Viewport.Top,
            pointVector.VectorBrush.Viewport.Width,
            pointVector.VectorBrush.Viewport.Height);
        // The point vector's brush is shared and is resized by SetViewPort, so this cell keeps its
        // own frozen copy.
        _brush = pointVector.VectorBrush.Clone();
        _brush.Freeze();
        // This replaces the padding-based value set above, e.g. height 40 and bounds height 10
        // give 15.
        _yOffset = (fullHeight / 2) - (_brush.Drawing.Bounds.Height / 2);
        // Example: right alignment with width 40, bounds width 10 and padding 6 gives -6 + 30 =
        // 24.
        _xOffset += GetXOffset(_brush.Drawing, fullWidth);
      }
    }

    private double GetXOffset(Drawing drawing, double columnWidth)
    {
      double result = 0;
      // Left gives 0, Right gives the full spare width, and any other alignment centres the
      // drawing.
      switch (_horizontalCellAlignment)
      {
        case HorizontalContentAlignment.Left:
          result = 0;
          break;
        case HorizontalContentAlignment.Right:
          result = (columnWidth - drawing.Bounds.Width);
          break;
        default:
          result = (columnWidth - drawing.Bounds.Width) / 2d;
          break;
      }
      return result;
    }
  }
}
