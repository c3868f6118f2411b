using UnityEngine;

public class showcaseControl : MonoBehaviour {
//скрипт вращения выставки
public float rotationSpeed;
/// <summary>
/// aboutY drops 100 per second. Below minus 2.4 screen widths it jumps to the screen height; with a
/// width of 1000 that is below -2400.
/// </summary>
private float aboutY;
Texture[] secondTextures;
public float distanceCurrent=1;
//при старте
void Start () {
	//обнуление
	aboutY=0;
}
//---------------
//каждый кадр
void Update () {
	//скорость на дельту тайм
	aboutY-=Time.deltaTime*100;
	//если aboutY вышел за левую границу
	if(aboutY+Screen.width*2.4f<0)
	{
		//присваиваем aboutY высоту экрана
		aboutY=Screen.height;	
	}
	//если aboutY больше высоты экрана
	if(aboutY>Screen.height)
	{
		aboutY=Screen.height;
	}
	//если игрок касается экрана
	if(Input.touchCount>0)
	{
			print ("move");
			//если фаза движения
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{	
				//тогда aboutY=дельте Y*4
				aboutY-=Input.GetTouch(0).deltaPosition.y*4;
			}
	}	
		//вращаем объект
		transform.Rotate(0,rotationSpeed*Time.deltaTime,0);
		//скорость равна 4
		// rotationSpeed is set to 4 after each rotation, so any other value applies only to the
		// first frame.
		rotationSpeed=4;
}
//------------
//вспомогательная функция показа 
void OnGUI () {
		
}
}
