/*
 * Holds one history row's root object and its four text fields.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GRecords : MonoBehaviour
{
    public GameObject Parent;
    public Text txtgamecode;
    public Text txtmatchamount;
    public Text txtwinlossamount;
    public Text txtdatetime;
}
