using UnityEngine;

public enum Sound {
    /// <summary>
    /// Values run 0 to 7 in order; append new sounds so stored numbers keep their meaning.
    /// </summary>
    click,click2,cardshuffle,cardtick,putcard,takecard,congrats,
    locked,
}
