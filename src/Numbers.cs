using UnityEngine;

/// <summary>
/// Makes the digit images "0.png" to "9.png".
/// </summary>
public class Numbers
{
	public UIStaticImage GetNumber( string digit, Vector3 scale )
	{
		UIStaticImage number = UIStaticImage.create( digit + ".png", 0, 0 );
		number.scale = scale;
		return number;
	}
}
