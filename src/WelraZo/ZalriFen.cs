/*
 * Reports the "Unity" wrapper name and this version to a Java class's static setWrapper method.
 */
using UnityEngine;

namespace WelraZo{
	public class ZalriFen {

		private const string version = "1.1";
		
		public static void Init(object mobclickAgent){
			// The cast throws InvalidCastException unless the argument is an AndroidJavaClass.
			AndroidJavaClass jc = (AndroidJavaClass)mobclickAgent;
			jc.CallStatic("setWrapper","Unity",version);
		}
	}
}
