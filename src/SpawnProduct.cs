using UnityEngine;

/// <summary>
/// The Spawner of the collection and wish list screens. It adds nothing to Spawner; DisplayProduct
/// pages its product tiles with it and the screen's PageScroll reads it as a Spawner.
/// </summary>
public class SpawnProduct : Spawner
{
}
