// Stand-in for the UIToolkit 2D sprite UI. Nothing is drawn: each element keeps its frame in screen
// pixels, y down from the top, and UI hands each touch to the button under it. The art is missing, so
// every sprite is a blank 64 x 64 placeholder and text is laid out in cells of 12 x 20 pixels.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI : MonoBehaviour
{
	public static UI instance;
	// The loaded scene's elements, in the order in which they were made.
	public List<UIObject> elements=new List<UIObject>();
	Dictionary<int,UIButton> touched=new Dictionary<int,UIButton>();
	
	void Awake()
	{
		instance=this;
	}
	
	public void setSize()
	{
	}
	
	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			UIButton button;
			if (touch.phase==TouchPhase.Began)
			{
				button=(UIButton)elements.FindLast(e=>(e is UIButton)&&e.onScreen&&e.contains(touch.position));
				if (button!=null)
				{
					touched[touch.fingerId]=button;
					button.onTouchBegan(touch.position);
				}
			}
			else if (touched.TryGetValue(touch.fingerId,out button))
			{
				if (touch.phase==TouchPhase.Ended)
				{
					touched.Remove(touch.fingerId);
					button.onTouchEnded();
				}
				else
					button.onTouchMoved(touch.position);
			}
		}
	}
}

// The atlas.
public class UIToolkit : MonoBehaviour
{
}

public struct UIUVRect
{
	public static UIUVRect zero;
}

public enum UITextAlignMode { Left, Center }

public class UIObject
{
	public Vector2 localPosition;
	public float width;
	public float height;
	public int zIndex;
	public UIObject parentUIObject;
	public string image;
	
	public UIObject()
	{
		UI.instance.elements.Add(this);
	}
	
	// Its image, or the text of a text instance.
	public virtual string name { get { return image; } }
	
	// The frame's top left on the screen; a child's counts from its parent's.
	public Vector2 position
	{
		get { return parentUIObject==null ? localPosition : parentUIObject.position+localPosition; }
	}
	
	public Vector2 center { get { return position+new Vector2(width/2,height/2); } }
	
	public bool onScreen
	{
		get
		{
			Vector2 p=position;
			return (p.x+width>0)&&(p.x<Screen.width)&&(p.y+height>0)&&(p.y<Screen.height);
		}
	}
	
	public bool contains(Vector2 touchPosition)
	{
		Vector2 p=position;
		return (touchPosition.x>=p.x)&&(touchPosition.x<p.x+width)&&(touchPosition.y>=p.y)&&(touchPosition.y<p.y+height);
	}
	
	float parentWidth { get { return parentUIObject==null ? Screen.width : parentUIObject.width; } }
	float parentHeight { get { return parentUIObject==null ? Screen.height : parentUIObject.height; } }
	
	// Centred across.
	public void positionFromTop(float percent) { pixelsFromTop(percent*parentHeight); }
	public void pixelsFromTop(float pixels) { localPosition=new Vector2((parentWidth-width)/2,pixels); }
	
	public void positionFromTopLeft(float top, float left) { pixelsFromTopLeft(top*parentHeight,left*parentWidth); }
	public void pixelsFromTopLeft(float top, float left) { localPosition=new Vector2(left,top); }
	public void pixelsFromTopRight(float top, float right) { localPosition=new Vector2(parentWidth-width-right,top); }
	
	public void positionFromBottomLeft(float bottom, float left) { pixelsFromBottomLeft(bottom*parentHeight,left*parentWidth); }
	public void pixelsFromBottomLeft(float bottom, float left) { localPosition=new Vector2(left,parentHeight-height-bottom); }
	
	public void positionFromBottomRight(float bottom, float right)
	{
		localPosition=new Vector2(parentWidth-width-right*parentWidth,parentHeight-height-bottom*parentHeight);
	}
	
	public void positionCenter() { pixelsFromCenter(0,0); }
	
	// Moves the centre this far from the parent's centre.
	public void pixelsFromCenter(float yPixels, float xPixels)
	{
		localPosition=new Vector2((parentWidth-width)/2+xPixels,(parentHeight-height)/2+yPixels);
	}
}

public class UIButton : UIObject
{
	public bool highlighted;
	
	public UIButton(UIToolkit manager, Rect frame, int depth, UIUVRect uvFrame, UIUVRect highlightedUVframe)
	{
		localPosition=new Vector2(frame.x,frame.y);
		width=frame.width;
		height=frame.height;
		zIndex=depth;
	}
	
	// A button showing the sprite of that file.
	public UIButton(UIToolkit manager, string filename, int xPos, int yPos)
		: this(manager,new Rect(xPos,yPos,64,64),1,UIUVRect.zero,UIUVRect.zero)
	{
		image=filename;
	}
	
	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos)
	{
		return new UIButton(manager,filename,xPos,yPos);
	}
	
	// The touch's position as it begins and as it moves, for the game's own controls.
	public virtual void onTouchBegan(Vector2 touchPosition) { highlighted=true; }
	public virtual void onTouchMoved(Vector2 touchPosition) {}
	public virtual void onTouchEnded() { highlighted=false; }
}

public class UIToggleButton : UIButton
{
	public bool selected;
	
	public UIToggleButton(UIToolkit manager, string filename, int xPos, int yPos) : base(manager,filename,xPos,yPos) {}
	
	public static UIToggleButton create(UIToolkit manager, string filename, string selectedFilename, string highlightedFilename, int xPos, int yPos)
	{
		return new UIToggleButton(manager,filename,xPos,yPos);
	}
	
	public override void onTouchEnded()
	{
		base.onTouchEnded();
		selected=!selected;
	}
}

public class UIText
{
	public UIText(UIToolkit manager, string fontName, string textureName) {}
	
	public UITextInstance addTextInstance(string text, float xPos, float yPos)
	{
		UITextInstance t=new UITextInstance();
		t.text=text;
		t.localPosition=new Vector2(xPos,yPos);
		return t;
	}
}

public class UITextInstance : UIObject
{
	public UITextAlignMode alignMode;
	string value;
	
	public override string name { get { return value; } }
	
	// The size follows the text.
	public string text
	{
		get { return value; }
		set
		{
			this.value=value;
			string[] lines=value.Split('\n');
			width=0;
			foreach (string line in lines)
				width=Math.Max(width,line.Length*12);
			height=lines.Length*20;
		}
	}
}
