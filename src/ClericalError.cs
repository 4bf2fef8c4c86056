using UnityEngine;

/// <summary>
/// Card whose play and replay do nothing in this class.
/// </summary>
public class ClericalError : GenericAction {
    
    // Start is called before the first frame update
    void Start() {
        this.cardName = "Clerical Error";
    }

    // Update is called once per frame
    void Update() {
        
    }

    public override void PlayAction(string[] args = null) {
        
    }

    public override void ActionPlayed(string[] args=null) {
        
    }

}
