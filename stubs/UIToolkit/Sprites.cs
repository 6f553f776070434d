// Stands in for the sprite UI toolkit's images and buttons: each takes its pixel size from its image
// in UI.artFolder; position is (left, -top, z) in pixels from the screen's top-left corner.
using System;
using System.IO;
using UnityEngine;

public class UISprite : IPositionable
{
	private UI m_Manager;
	protected string m_Image;
	protected float m_ImageWidth;
	protected float m_ImageHeight;
	
	public Vector3 scale = new Vector3( 1, 1, 1 );
	public bool hidden;
	
	/// <summary>
	/// A lower zIndex is in front.
	/// </summary>
	public float zIndex = 1;
	
	protected UISprite( string image, int xPos, int yPos )
	{
		string path = Path.Combine( UI.artFolder, image );
		if( !File.Exists( path ) )
			throw new FileNotFoundException( "no image named " + image + " in " + UI.artFolder );
		// A PNG's width and height are the big-endian numbers at bytes 16 and 20.
		byte[] header = File.ReadAllBytes( path );
		m_ImageWidth = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
		m_ImageHeight = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
		m_Image = image;
		position = new Vector3( xPos, -yPos, 0 );
		m_Manager = UI.instance;
		m_Manager.m_Sprites.Add( this );
	}
	
	public Vector3 position { get; set; }
	public float width { get { return m_ImageWidth * scale.x; } }
	public float height { get { return m_ImageHeight * scale.y; } }
	
	/// <summary>
	/// The name of the image that the sprite shows now.
	/// </summary>
	public virtual string image { get { return m_Image; } }
	
	public void destroy( )
	{
		m_Manager.m_Sprites.Remove( this );
	}
	
	public UIAnimation scaleFromTo( float duration, Vector3 from, Vector3 to, Func<float, float> easing )
	{
		UIAnimation animation = new UIAnimation( this, duration, from, to, easing );
		m_Manager.m_Animations.Add( animation );
		return animation;
	}
	
	internal bool contains( float x, float y, UIEdgeOffsets offsets )
	{
		float top = -position.y;
		return x >= position.x - offsets.left && x <= position.x + width + offsets.right &&
			y >= top - offsets.top && y <= top + height + offsets.bottom;
	}
}

public class UIStaticImage : UISprite
{
	private UIStaticImage( string filename, int xPos, int yPos ) : base( filename, xPos, yPos )
	{
	}
	
	public static UIStaticImage create( string filename, int xPos = 0, int yPos = 0 )
	{
		return new UIStaticImage( filename, xPos, yPos );
	}
}

public struct UIEdgeOffsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;
	
	public UIEdgeOffsets( int offset ) : this( offset, offset, offset, offset )
	{
	}
	
	public UIEdgeOffsets( int top, int left, int bottom, int right )
	{
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}

/// <summary>
/// A sprite that takes touches: on touch down it plays touchDownSound.
/// </summary>
public class UITouchableSprite : UISprite
{
	public bool enabled = true;
	public AudioClip touchDownSound;
	
	/// <summary>
	/// How far past its edges a touch that has begun is kept.
	/// </summary>
	public UIEdgeOffsets highlightedTouchOffsets;
	
	protected UITouchableSprite( string filename, int xPos, int yPos ) : base( filename, xPos, yPos )
	{
	}
	
	internal virtual void touchBegan( float x )
	{
	}
	
	internal virtual void touchEndedInside( )
	{
	}
}

public class UIButton : UITouchableSprite
{
	public event Action<UIButton> onTouchUpInside;
	
	private UIButton( string filename, int xPos, int yPos ) : base( filename, xPos, yPos )
	{
	}
	
	public static UIButton create( string filename, string highlightedFilename, int xPos = 0, int yPos = 0 )
	{
		return new UIButton( filename, xPos, yPos );
	}
	
	public void setSize( float width, float height )
	{
		m_ImageWidth = width;
		m_ImageHeight = height;
	}
	
	internal override void touchEndedInside( )
	{
		if( onTouchUpInside != null )
			onTouchUpInside( this );
	}
}

public class UIClickButton : UITouchableSprite
{
	public event Action<UIClickButton> onTouchUpInside;
	
	private UIClickButton( string filename, int xPos, int yPos ) : base( filename, xPos, yPos )
	{
	}
	
	public static UIClickButton create( string filename, string highlightedFilename, int xPos = 0, int yPos = 0 )
	{
		return new UIClickButton( filename, xPos, yPos );
	}
	
	internal override void touchEndedInside( )
	{
		if( onTouchUpInside != null )
			onTouchUpInside( this );
	}
}

/// <summary>
/// Fires onTouchDown as soon as it is touched.
/// </summary>
public class UIGlowButton : UITouchableSprite
{
	public event Action<UIGlowButton> onTouchDown;
	
	private UIGlowButton( string filename, int xPos, int yPos ) : base( filename, xPos, yPos )
	{
	}
	
	public static UIGlowButton create( string filename, string highlightedFilename, string glowFilename, int xPos, int yPos )
	{
		return new UIGlowButton( filename, xPos, yPos );
	}
	
	internal override void touchBegan( float x )
	{
		if( onTouchDown != null )
			onTouchDown( this );
	}
}

/// <summary>
/// A tap flips selected; setting selected, from a tap or from code, fires onToggle.
/// </summary>
public class UIToggleButton : UITouchableSprite
{
	public delegate void UIToggleButtonChanged( UIToggleButton sender, bool selected );
	public event UIToggleButtonChanged onToggle;
	
	private string m_SelectedImage;
	private bool m_Selected;
	
	private UIToggleButton( string filename, string selectedFilename, int xPos, int yPos ) : base( filename, xPos, yPos )
	{
		m_SelectedImage = selectedFilename;
	}
	
	public static UIToggleButton create( string filename, string selectedFilename, string highlightedFilename, int xPos, int yPos )
	{
		return new UIToggleButton( filename, selectedFilename, xPos, yPos );
	}
	
	public override string image { get { return m_Selected ? m_SelectedImage : m_Image; } }
	
	public bool selected
	{
		get { return m_Selected; }
		set
		{
			m_Selected = value;
			if( onToggle != null )
				onToggle( this, value );
		}
	}
	
	internal override void touchEndedInside( )
	{
		selected = !selected;
	}
}

public enum UISliderLayout
{
	Horizontal
}

/// <summary>
/// Its value, 0 to 1, is where the touch falls along its width; setting value, from a touch or
/// from code, fires onChange.
/// </summary>
public class UISlider : UITouchableSprite
{
	public delegate void UISliderChanged( UISlider sender, float value );
	public event UISliderChanged onChange;
	
	private float m_Value;
	
	private UISlider( string filename, int xPos, int yPos ) : base( filename, xPos, yPos )
	{
	}
	
	public static UISlider create( string filename, string knobFilename, int xPos, int yPos, UISliderLayout layout )
	{
		return new UISlider( filename, xPos, yPos );
	}
	
	public float value
	{
		get { return m_Value; }
		set
		{
			m_Value = Math.Clamp( value, 0f, 1f );
			if( onChange != null )
				onChange( this, m_Value );
		}
	}
	
	internal override void touchBegan( float x )
	{
		value = (x - position.x) / width;
	}
}
