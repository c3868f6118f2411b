using UnityEngine;

/// <summary>
/// Every member is empty, so this component adds no behaviour.
/// </summary>
public class EnableMe : MonoBehaviour {
public EnableMe () {
		
}
//----------
//устанавливаем начальные значения
void Start () {
		
}
//-----------
//каждый кадр
void Update () {
		
}
}
