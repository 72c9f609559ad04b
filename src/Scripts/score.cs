/*
 * Empty component; the player script keeps and displays the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
    
}
