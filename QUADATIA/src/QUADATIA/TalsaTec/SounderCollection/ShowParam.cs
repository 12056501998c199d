/*
 * Holds a set of display options for a sounder view, mostly visibility flags and colours for wave,
 * track gate, heave, bottom line, draft and grid, plus a numeric wave value and two
 * side/orientation flags. Every property setter follows one pattern: if the new value equals the
 * stored one it returns at once; otherwise it stores the value and raises ShowParamChange.
 * Subscribers can therefore react to every real change by reading the properties again. The public
 * FormWidth, FormHeight and UseSize fields bypass this, so writing them raises no event.
 */
using System.Drawing;

namespace QUADATIA.TalsaTec.SounderCollection
{
  public partial class ShowParam
  {
    /// <summary>
    /// Starts at 1.0 here and is set to 1.0 again in the constructor, so a new instance always
    /// reports 1.0.
    /// </summary>
    private double waveVel = 1.0;
    private bool isShowWave;
    private Color waveColor;
    private bool isShowTrack;
    private Color trackGateColor;
    private Color heaveLineColor;
    private bool isShowHeave;
    private bool isShowBottomLine;
    private Color bottomLineColor;
    private bool isShowDraft;
    private Color draftColor;
    private bool isShowGrid;
    private Color gridColor;
    private bool isLeft;
    /// <summary>
    /// Plain fields rather than properties. Code that changes them must trigger any redraw itself,
    /// because ShowParamChange does not fire for them.
    /// </summary>
    public int FormWidth;
    public int FormHeight;
    public int UseSize;
    /// <summary>
    /// Only this initializer sets the starting value, because the constructor does not touch
    /// isAcross. A new instance therefore starts with IsAcross true.
    /// </summary>
    private bool isAcross = true;
    /// <summary>
    /// Handlers take no arguments, so a subscriber learns only that some setting changed, not which
    /// one. It has to read back whatever properties it needs.
    /// </summary>
    public event ShowParam.EventHandleShowParam ShowParamChange;

    /// <summary>
    /// By default the draft, grid and bottom line are shown and heave, wave and track are hidden.
    /// The event is not raised here, because these are direct field writes made before any handler
    /// can be attached.
    /// </summary>
    public ShowParam()
    {
      this.isShowDraft = true;
      this.isShowGrid = true;
      this.isShowBottomLine = true;
      this.isShowHeave = false;
      this.isShowWave = false;
      this.isShowTrack = false;
      this.bottomLineColor = Color.Black;
      this.heaveLineColor = Color.DarkGreen;
      this.trackGateColor = Color.Gray;
      this.waveColor = Color.Red;
      this.draftColor = Color.Brown;
      this.gridColor = Color.Red;
      this.isLeft = true;
      this.FormHeight = 878;
      this.FormWidth = 500;
      this.UseSize = 0;
      this.waveVel = 1.0;
    }

    public double WaveVel
    {
      get
      {
        return this.waveVel;
      }
      set
      {
        // The event fires only for a real change, and the test is exact double equality. For
        // example, setting 1.0 twice raises one event, while 1.0 then 1.0000001 raises two.
        if (this.waveVel == value)
          return;
        this.waveVel = value;
        // With no subscribers the new value is stored quietly. This allows setting properties
        // before a handler is attached.
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsShowWave
    {
      get
      {
        return this.isShowWave;
      }
      set
      {
        if (this.isShowWave == value)
          return;
        this.isShowWave = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public Color WaveColor
    {
      get
      {
        return this.waveColor;
      }
      set
      {
        // This uses Color equality, which compares the stored colour identity and not only its
        // ARGB value. Assigning Color.FromArgb(255, 0, 0) over the default Color.Red therefore
        // counts as a change and raises the event, even though both look the same.
        if (!(this.waveColor != value))
          return;
        this.waveColor = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsShowTrack
    {
      get
      {
        return this.isShowTrack;
      }
      set
      {
        if (this.isShowTrack == value)
          return;
        this.isShowTrack = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public Color TrackGateColor
    {
      get
      {
        return this.trackGateColor;
      }
      set
      {
        if (!(this.trackGateColor != value))
          return;
        this.trackGateColor = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public Color HeaveLineColor
    {
      get
      {
        return this.heaveLineColor;
      }
      set
      {
        if (!(this.heaveLineColor != value))
          return;
        this.heaveLineColor = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsShowHeave
    {
      get
      {
        return this.isShowHeave;
      }
      set
      {
        if (this.isShowHeave == value)
          return;
        this.isShowHeave = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsShowBottomLine
    {
      get
      {
        return this.isShowBottomLine;
      }
      set
      {
        if (this.isShowBottomLine == value)
          return;
        this.isShowBottomLine = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public Color BottomLineColor
    {
      get
      {
        return this.bottomLineColor;
      }
      set
      {
        if (!(this.bottomLineColor != value))
          return;
        this.bottomLineColor = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsShowDraft
    {
      get
      {
        return this.isShowDraft;
      }
      set
      {
        if (this.isShowDraft == value)
          return;
        this.isShowDraft = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public Color DraftColor
    {
      get
      {
        return this.draftColor;
      }
      set
      {
        if (!(this.draftColor != value))
          return;
        this.draftColor = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsShowGrid
    {
      get
      {
        return this.isShowGrid;
      }
      set
      {
        if (this.isShowGrid == value)
          return;
        this.isShowGrid = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public Color GridColor
    {
      get
      {
        return this.gridColor;
      }
      set
      {
        if (!(this.gridColor != value))
          return;
        this.gridColor = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsLeft
    {
      get
      {
        return this.isLeft;
      }
      set
      {
        // Assigning the value already held does nothing, so repeated writes such as true, true
        // cause just one notification.
        if (this.isLeft == value)
          return;
        this.isLeft = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    public bool IsAcross
    {
      get
      {
        return this.isAcross;
      }
      set
      {
        // The same change check as the other flags applies here. Toggling false then true raises
        // two events and returns to the starting state.
        if (this.isAcross == value)
          return;
        this.isAcross = value;
        if (this.ShowParamChange == null)
          return;
        this.ShowParamChange();
      }
    }

    /// <summary>
    /// The signature behind ShowParamChange: no parameters and no return value, so any
    /// parameterless void method can subscribe.
    /// </summary>
    public delegate void EventHandleShowParam();
  }
}
