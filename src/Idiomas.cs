/*
 * Five language values, with Español first and so numbered 0.
 */
using UnityEngine;

public enum Idiomas { Español, Ingles, Frances, Aleman, Italiano }
