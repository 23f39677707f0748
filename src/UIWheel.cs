using UnityEngine;

/// <summary>
/// The on-screen steering wheel. While a touch holds it, wheelValue is the angle in degrees through
/// which the touch has turned round its centre, clockwise positive, within half of maxRotation.
/// </summary>
public class UIWheel : UIButton
{
	public float wheelValue;
	
	float maxRotation=360;
	float turned;
	float lastAngle;
	
	public UIWheel(UIToolkit manager,string filename,int xPos,int yPos) : base(manager,filename,xPos,yPos)
	{
	}
	
	public static new UIWheel create(UIToolkit manager,string filename,string highlightedFilename,int xPos,int yPos)
	{
		return new UIWheel(manager,filename,xPos,yPos);
	}
	
	public void setMaxRotation(float degrees)
	{
		maxRotation=degrees;
	}
	
	public override void onTouchBegan(Vector2 touchPosition)
	{
		base.onTouchBegan(touchPosition);
		turned=0;
		lastAngle=angleOf(touchPosition);
	}
	
	public override void onTouchMoved(Vector2 touchPosition)
	{
		float angle=angleOf(touchPosition);
		turned+=Mathf.DeltaAngle(lastAngle,angle);
		lastAngle=angle;
	}
	
	// Screen y grows downward, so the angle grows clockwise.
	float angleOf(Vector2 touchPosition)
	{
		return Mathf.Atan2(touchPosition.y-center.y,touchPosition.x-center.x)*Mathf.Rad2Deg;
	}
	
	public void update()
	{
		wheelValue=0;
		if (highlighted)
			wheelValue=Mathf.Clamp(turned,-maxRotation/2,maxRotation/2);
	}
}
