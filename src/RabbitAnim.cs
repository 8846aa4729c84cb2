/*
 * Forwards an ActionOver call to the assigned RabbitManager.
 */
using UnityEngine;

public class RabbitAnim : MonoBehaviour
{
    public RabbitManager Rabbit_Manager;

    public void ActionOver()
    {
        Rabbit_Manager.ActionOver();
    }
}
