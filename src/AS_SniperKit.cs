/*
 * Holds one static AS_Environment reference shared across the program.
 */
using System;
using Random = UnityEngine.Random;

/// <summary>
/// This runtime class defines the SniperKit system.
/// </summary>
public static class AS_SniperKit
{
    public static AS_Environment Environment;
}  
