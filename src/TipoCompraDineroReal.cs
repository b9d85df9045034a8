/*
 * Three purchase kinds: Consumible, No_Consumible and Suscripción, numbered 0 to 2.
 */
using UnityEngine;

public enum TipoCompraDineroReal { Consumible, No_Consumible, Suscripción}
