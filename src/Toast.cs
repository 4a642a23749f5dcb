using UnityEngine;

public class Toast {

	//Duration of Toast
	public static int LENGTH_SHORT = 0;
	public static int LENGTH_LONG = 1;

	//showing the toast message on screen
	public static void showText(string message, int duration){
		// Constructing the native object shows the message; disposing it at once frees the Java
		// reference.
		AndroidJavaObject obj_Activity = new AndroidJavaObject ("gs.extralibrary.vn.extraclass", message, duration);
		obj_Activity.Dispose();
	}

	//showing the toast message on screen
	public static void showText(string message){
		showText (message, LENGTH_SHORT);
	}
}
