/*
 * Carries a sender, a name and an optional payload that observers cast to the type the poster
 * sent.
 */
using UnityEngine;

    public class Notification {
    	public Component sender;
		public string name;
    	public object data;             // userInfo
    			
    	public Notification(Component aSender, string aName) {
    		sender = aSender; 
			name = aName;
			data = null;
		}
    	public Notification(Component aSender, string aName, object aData) {
    		sender = aSender; 
			name = aName;
    		data = aData;
    	}
    }
