/*
 * Singleton component whose effact method has an empty body, so calling it does nothing.
 */
using UnityEngine;

public class MoneyEffact : Singleton<MoneyEffact> {


	public void effact(){

	}
}
