using UnityEngine;

public class shootC : MonoBehaviour {
	public Transform Instantiate_Position;//позиция
	public GameObject[] cars;//массив машин
	public static int[] isCarIn; //=1 Если машина там,=0 если нету
	private int opp; //количество врагов на арене
	private int maximum_opponents=5; //максимальное число врагов
	private bool WaitFor;//переменная проверяющая задержку выхода машины
	//-----------------
	//вызываем старт чтобы присвоить начальное значение флагу
	void Start () {
		WaitFor = true;
		// isCarIn is static, so it is shared by all spawners, and every instance's Start resets it
		// to zeros.
		isCarIn = new int[3];
		for (int i=0; i<3; i++) {
			isCarIn[i]=0;
		} 
	}
	//при заходе игрока вызывается
	void OnTriggerEnter(Collider other){
		//если игрок заходит в триггер можно выпустить машину
		if (other.gameObject.tag == "PlayerCar" && WaitFor) {
				// The flag is cleared before spawning. Further entries are ignored until
				// WaitForFunction runs 60 seconds later.
				WaitFor=false;
				print ("ontriggerentercalled");
				//цикл который генерирует машины
				for (int i=0; i<cars.Length; i++) {
					// Each entry spawns every prefab in cars once, all at the same position.
					Instantiate (cars[i].gameObject, Instantiate_Position.position, Quaternion.identity);
					opp++;
				}
				//задержка на выход машины 
				Invoke("WaitForFunction",60f);
		}
	}

	//функция задержки на выход машин
	void WaitForFunction()
	{
		WaitFor = true;//флаг
	}
}
