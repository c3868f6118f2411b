using UnityEngine;
using UnityEngine.UI;

public class UIManagerShopScript : MonoBehaviour {
	public GameObject[] PlayerCars;//текущая машина
	/// <summary>
	/// Exactly one entry is true: the index of the car on show. Next and previous move the true
	/// flag one step, and the buy and play handlers read it, so every change must leave exactly one
	/// flag set.
	/// </summary>
	bool[] car;//храним ID машин которые используются
	public Image lock_image;//значок при блокировке
	public Image buy_image; //изображение с которым производим покупку(тачку)
	public Image lowcash_image;//ошибка- включается когда на счету меньше чем нужно
	public Button play_button;
	public Button buy_button;
	public Button next_button;
	public Button previous_button;
	public Button back_button;
	public Text cash;
	private AsyncOperation ao;
	public Image Image_LoadingBar;
	public Text Text_Loading;
	public AudioClip Sound_Click;
	public Text Text_PriceTag;
	public Text Text_TopSpeed;
	public Text Text_Acceleration;
	public Text Text_Steering;
	public Text Text_Brake;
	private bool isAdDue = true;

	//---------------
	//установка начальных значений
	void Start () {
				//настройка качества изображения
				QualitySettings.SetQualityLevel(PlayerPrefs.GetInt ("GFXQuality", 0), true);
				//настройка звука
				audio.volume = PlayerPrefs.GetInt ("mute", 0);
				//массив ИД идентификаторов машин
				car = new bool[5];
				// Index 0 starts selected and is saved as owned below, so the first car never
				// needs buying.
				car [0] = true;
				car [1] = false;
				car [2] = false;
				car [3] = false;
				car [4] = false;
				//"Muscle Car";} 	
				PlayerCars [0].gameObject.SetActive (true);
				//"Police Muscle";
				PlayerCars [1].gameObject.SetActive (false);
				//"Muscle Car 1";
				PlayerCars [2].gameObject.SetActive (false);
				//"Muscle Car 3";
				PlayerCars [3].gameObject.SetActive (false);
				//"Muscle Car 2";
				PlayerCars [4].gameObject.SetActive (false);
				//Характеристики машин
				Text_TopSpeed.text = "Top Speed: 90 km/h";
				Text_Acceleration.text = "Acceleration: 12";
				Text_Steering.text = "Steering: 35";
				Text_Brake.text = "Braking: 30";
				//сохраняем ИД 
				PlayerPrefs.SetInt ("playercar1", 1);
				//выводим на экран сообщение
				cash.text = "$ " + PlayerPrefs.GetInt ("Cash", 0).ToString ();
				// This keeps the display from dimming while the player stays on this screen.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	//при нажатии на Эск переходим на предыдущую сцену
	void Update () {
		// A load already under way is left to finish, so Escape starts no second one.
		if (Input.GetKeyUp (KeyCode.Escape) && ao == null) {
				audio.PlayOneShot (Sound_Click, 1F);
				ao = Application.LoadLevelAsync ("Menu");		
		}
		// ao is shared by the Escape, back and play loads, so the bar shows whichever load was
		// started last.
		if (ao != null) {
				if (ao.isDone) {
						// ao is cleared once loading is done so the bar stops updating.
						ao = null;
				} else {
						// progress runs from 0 to 1 and scales the bar's width. The text floors
						// it, so 0.456 shows "Loading 45%".
						Image_LoadingBar.transform.localScale = new Vector2 (ao.progress, 1);
						Text_Loading.text = "Loading " + Mathf.FloorToInt (ao.progress * 100).ToString () + "%";
				}
		}
		// isAdDue makes this run once, on the first frame after five seconds in the scene.
		if ((Time.timeSinceLevelLoad > 5.0f) && (isAdDue)) {

				Debug.Log ("add shoud be shown");
				isAdDue = false;
		}
		
		//работа кнопок "просмотр машин"
		if (car [4]) {
				// The chain tests only the two ends. On the last car only next is hidden, and on
				// the first car only previous is hidden. Any middle car shows both buttons; while a
				// load runs they are left as they are, so function_play's hiding holds.
				next_button.gameObject.SetActive (false);	
		} else if (car [0]) {
				previous_button.gameObject.SetActive (false);	
		} else if (ao == null) {
				next_button.gameObject.SetActive (true);
				previous_button.gameObject.SetActive (true);		
		}
	}

	public void function_next ()// обработка нажатия на кнопку next
	{	//проигрываем звук
			audio.PlayOneShot (Sound_Click, 1F);

			//анализируем какая машина сейчас включена, даем новое изображение, описание характеристик, включаем кнопку buy, выключаем кнопку plau, замком блиаируем машину
			if (car [0]) {
				// This moves the true flag from index 0 to 1. All five cars are then set from the
				// flags, so only the new one is visible.
				car [1] = true;
				car [0] = false;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//"Police Muscle";}//тег машины
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 160 km/h";
				Text_Acceleration.text = "Acceleration: 10";
				Text_Steering.text = "Steering: 45";
				Text_Brake.text = "Braking: 30";
				// Ownership is read from playercarN, where N is the car index plus one. The price
				// shown here must match the amount charged in function_buy_yes.
				if (PlayerPrefs.GetInt ("playercar2", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						Text_PriceTag.text = "30,000";
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			} else if (car [1]) {
				car [1] = false;
				car [2] = true;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//"Muscle car"
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 135 km/h";
				Text_Acceleration.text = "Acceleration: 10";
				Text_Steering.text = "Steering: 45";
				Text_Brake.text = "Braking: 32";
				if (PlayerPrefs.GetInt ("playercar3", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						Text_PriceTag.text = "50,000";
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			} else if (car [2]) {
				car [2] = false;
				car [3] = true;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//"Muscle Car 3" 
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 130 km/h";
				Text_Acceleration.text = "Acceleration: 20";
				Text_Steering.text = "Steering: 45";
				Text_Brake.text = "Braking: 33";
				if (PlayerPrefs.GetInt ("playercar4", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						Text_PriceTag.text = "80,000";
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			} else if (car [3]) {
				car [3] = false;
				car [4] = true;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//"Muscle Car 2"
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 150 km/h";
				Text_Acceleration.text = "Acceleration: 20";
				Text_Steering.text = "Steering: 45";
				Text_Brake.text = "Braking: 35";
				if (PlayerPrefs.GetInt ("playercar5", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						Text_PriceTag.text = "50,000";
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			}
	}

	public void function_previos ()// обработка нажатия на кнопку previous
	{//проигрываем звук
			audio.PlayOneShot (Sound_Click, 1F);
			//анализируем какая машина сейчас включена, даем новое изображение, описание характеристик, включаем кнопку buy, выключаем кнопку plau, замком блиаируем машину
			if (car [4]) {
				car [3] = true;
				car [4] = false;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//"Muscle Car 3"
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 130 km/h";
				Text_Acceleration.text = "Acceleration: 20";
				Text_Steering.text = "Steering: 45";
				Text_Brake.text = "Braking: 33";
				if (PlayerPrefs.GetInt ("playercar4", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						Text_PriceTag.text = "80,000";
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			} else if (car [3]) {
				car [2] = true;
				car [3] = false;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//"Muscle Car 1" 
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 135 km/h";
				Text_Acceleration.text = "Acceleration: 10";
				Text_Steering.text = "Steering: 45";
				Text_Brake.text = "Braking: 32";
				if (PlayerPrefs.GetInt ("playercar3", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						Text_PriceTag.text = "50,000";
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			} else if (car [2]) {
				car [1] = true;
				car [2] = false;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//"Police Muscle";
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 160 km/h";
				Text_Acceleration.text = "Acceleration: 10";
				Text_Steering.text = "Steering: 45";
				Text_Brake.text = "Braking: 30";
				if (PlayerPrefs.GetInt ("playercar2", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						Text_PriceTag.text = "30,000";
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			} else if (car [1]) {
				car [1] = false;
				car [0] = true;
				//возвращаем вторую машину
				PlayerCars [0].gameObject.SetActive (car [0]);
				PlayerCars [1].gameObject.SetActive (car [1]);
				PlayerCars [2].gameObject.SetActive (car [2]);
				PlayerCars [3].gameObject.SetActive (car [3]);
				PlayerCars [4].gameObject.SetActive (car [4]);
				//; "Muscle Car"
				//возвращаем характеристики
				Text_TopSpeed.text = "Top Speed: 90 km/h";
				Text_Acceleration.text = "Acceleration: 12";
				Text_Steering.text = "Steering: 35";
				Text_Brake.text = "Braking: 30";
				// playercar1 is set to 1 in Start, so this check normally unlocks the car. The
				// locked branch sets no price tag.
				if (PlayerPrefs.GetInt ("playercar1", 0) == 1) {
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
				} else {
						lock_image.gameObject.SetActive (true);
						buy_button.gameObject.SetActive (true);
						play_button.gameObject.SetActive (false);
				}
			}
	}

	//при нажатии на кнопку баай загораектся окно покупки
	public void function_buy ()//обработка нажатия на кнопку buy 
	{
			audio.PlayOneShot (Sound_Click, 1F);
			// Opening the window charges nothing. function_buy_yes charges for the car on show.
			buy_image.gameObject.SetActive (true);
	}

	//обработка нажатия кпопки нет
	public void function_buy_no ()
	{
			audio.PlayOneShot (Sound_Click, 1F);
			//проигрываем звук
			//своячиваем окно покупки
			buy_image.gameObject.SetActive (false);
	}

	//обработка нажатия кнопки "ок"
	public void function_ok ()
	{//проигрываем звук
			audio.PlayOneShot (Sound_Click, 1F);
			//выключаем сообщение buy_min_сash
			lowcash_image.gameObject.SetActive (false);
	}

	//обработка кнопки "да" окна покупки
	public void function_buy_yes ()
	{
			//проигрываем звук
			audio.PlayOneShot (Sound_Click, 1F);
			//если массив кар1 буль то
			if (car [1]) {
				// Cash must exceed the price, not just equal it. With 30,000 the purchase is
				// refused; with 45,000 it goes through and leaves 15,000. Index 0 has no branch
				// because the first car is always owned.
				int num = PlayerPrefs.GetInt ("Cash", 0);
				if (num > 30000) {
						num -= 30000;
						//тогда следующая машина куплена
						PlayerPrefs.SetInt ("playercar2", 1);
						//коррекция на управлении вычетом
						PlayerPrefs.SetInt ("Cash", num); 	
						//изменение текста
						cash.text = "$" + PlayerPrefs.GetInt ("Cash", 0).ToString ();
						// The buttons end in the same state as for an owned car, so the player can
						// race at once.
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
						//скрываем окно покупки
						buy_image.gameObject.SetActive (false);
				} else {
						// The purchase window closes before the low-cash message opens.
						// function_ok closes that message.
						buy_image.gameObject.SetActive (false);
						//иначе окно экшна отключаем(на всякий случай). открывает буфер кэша
						lowcash_image.gameObject.SetActive (true); 
				}
			} else if (car [2]) {
				int num = PlayerPrefs.GetInt ("Cash", 0);
				if (num > 50000) {
						num -= 50000;
						//тогда следующая машина куплена
						PlayerPrefs.SetInt ("playercar3", 1);
						//коррекция на управлении вычетом
						PlayerPrefs.SetInt ("Cash", num); 	
						//изменение текста
						cash.text = "$" + PlayerPrefs.GetInt ("Cash", 0).ToString ();
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
						//скрываем окно покупки
						buy_image.gameObject.SetActive (false);
				} else {
						buy_image.gameObject.SetActive (false);
						//иначе окно экшна отключаем(на всякий случай). открывает буфер кэша
						lowcash_image.gameObject.SetActive (true); 
				}
			} else if (car [3]) {
				int num = PlayerPrefs.GetInt ("Cash", 0);
				if (num > 80000) {
						num -= 80000;
						//тогда следующая машина куплена
						PlayerPrefs.SetInt ("playercar4", 1);
						//коррекция на управлении вычетом
						PlayerPrefs.SetInt ("Cash", num); 	
						//изменение текста
						cash.text = "$" + PlayerPrefs.GetInt ("Cash", 0).ToString ();
						lock_image.gameObject.SetActive (false);
						buy_button.gameObject.SetActive (false);
						play_button.gameObject.SetActive (true);
						//скрываем окно покупки
						buy_image.gameObject.SetActive (false);
				} else {
						buy_image.gameObject.SetActive (false);
						//иначе окно экшна отключаем(на всякий случай). открывает буфер кэша
						lowcash_image.gameObject.SetActive (true); 
				}
		} else if (car[4])
		{
			// The fifth car costs 50,000, the same as the third, matching the tag shown for it.
			int num = PlayerPrefs.GetInt ("Cash", 0);
			if (num > 50000) {
				num -= 50000;
				//тогда следующая машина куплена
				PlayerPrefs.SetInt ("playercar5", 1);
				//коррекция на управлении вычетом
				PlayerPrefs.SetInt ("Cash", num); 	
				//изменение текста
				cash.text = "$" + PlayerPrefs.GetInt ("Cash", 0).ToString ();
				lock_image.gameObject.SetActive (false);
				buy_button.gameObject.SetActive (false);
				play_button.gameObject.SetActive (true);
				//скрываем окно покупки
				buy_image.gameObject.SetActive (false);
			} else {
				buy_image.gameObject.SetActive (false);
				//иначе окно экшна отключаем(на всякий случай). открывает буфер кэша
				lowcash_image.gameObject.SetActive (true); 
			}
		}
	}

	//что делается при нажатие на кнопку «плей»
	public void function_play ()
	{
			print ("play clicked");
			// The flags are copied as they stand, so the car on show is passed on as the selected
			// one. Play is only visible for an owned car.
			audio.PlayOneShot (Sound_Click, 1F);
			//присваиваем значение глобальной переменной выбранную машину
			ECDGlobalVariables.playercar1 = car [0];
			ECDGlobalVariables.playercar2 = car [1];
			ECDGlobalVariables.playercar3 = car [2];
			ECDGlobalVariables.playercar4 = car [3];
			ECDGlobalVariables.playercar5 = car [4];
			//отключаем кнопки 
			back_button.gameObject.SetActive (false);
			// Hiding the buttons keeps further clicks from starting another load while this one
			// runs.
			next_button.gameObject.SetActive (false);
			previous_button.gameObject.SetActive (false);
			play_button.gameObject.SetActive (false);
			//асинхронная загрузка
			ao = Application.LoadLevelAsync ("ECDPlayScene");	
	}

	public void function_back()
	{
			audio.PlayOneShot(Sound_Click,1F);
			// This sets ao, so Update shows this load on the same bar.
			ao=Application.LoadLevelAsync("Menu");
	}

}
