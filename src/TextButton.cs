/*
 * Pairs a text instance with a button that becomes its parent, so moving the button moves its
 * label.
 */
using UnityEngine;

public class TextButton
{
	public UIButton button;
	
	public TextButton(UIToolkit tk,UITextInstance textInstance,float x,float y)
	{
		// Sized to the text with zero UVs, so only the label shows; x and y are not used.
		button=new UIButton(tk,new Rect(0,0,textInstance.width,textInstance.height),1,UIUVRect.zero,UIUVRect.zero);
		textInstance.parentUIObject=button;
		textInstance.positionCenter();
	}
	
	public TextButton(UIToolkit tk,UITextInstance textInstance,int x,int y,string pic1,string pic2)
	{
		button=UIButton.create(tk,pic1,pic2,0,0);
		textInstance.parentUIObject=button;
		textInstance.pixelsFromCenter(x,y);
		// The button and its label get different depths.
		button.zIndex=1;
		textInstance.zIndex=0;
	}
	
	public void hide()
	{
	}
	
	public void show()
	{
	}
}
