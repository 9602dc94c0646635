/*
 * Lists the series, with None and All placed after the named ones.
 */
using UnityEngine;

public enum Series {
    BackToTheFuture,
    Chima,
    DCComics,
    DoctorWho,
    Ghostbusters,
    JurassicWorld,
    LegoMovie,
    LordOfTheRings,
    MidwayArcade,
    Ninjago,
    Portal,
    ScoobyDoo,
    TheSimpsons,
    WizardOfOz,
    None,
    /// <summary>
    /// All follows None, so it holds the highest value.
    /// </summary>
    All
}
