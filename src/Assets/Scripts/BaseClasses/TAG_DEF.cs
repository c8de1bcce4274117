/// <summary>
/// Tag strings as constants; the gameplay scene builder sets five of them on the objects it makes:
/// worldLimit, vehicle_swipe, pickups and both spawn-point tags.
/// </summary>
public class TAG_DEF {
	public const string worldLimit = "worldLimit";
	public const string vehicleGameObject = "vehicleGameObject";
	public const string vehicle_swipe = "vehicle_swipe";
	public const string pedestrian = "pedestrian";
	public const string pickups = "pickups";
	public const string vehicleSpawnPoint = "vehicleSpawnPoint";
	public const string pedstrnSpawnPoint = "pedstrnSpawnPoint";
	public const string starDropSpawner = "starDropSpawner";
}
