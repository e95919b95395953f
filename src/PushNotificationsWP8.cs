/*
 * Empty subclass of Pushwoosh; all of its behaviour comes from the base class.
 */
using UnityEngine;
public class PushNotificationsWP8 : Pushwoosh
{
}
