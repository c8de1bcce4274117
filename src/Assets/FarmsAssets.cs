/// <summary>
/// Declares value-only enumerations for animation, delay, input, edge, spawn, door-like and swipe
/// states; the file holds no behaviour.
/// </summary>
public enum SpriteAnimatorState { Play, Paused };

public enum delayType { OneTime, Repeat };

public enum inputbehaviourtype { tapped, held, released};

public enum limit { left, right, top, down};

/// <summary>
/// NONE is last, so it equals 4, and an unset spawnDir defaults to VERTICAL_UP (0), not NONE.
/// </summary>
public enum spawnDir { VERTICAL_UP, VERTICAL_DOWN, HORIZONTAL_RIGHT, HORIZONTAL_LEFT, NONE};

public enum spawnType { fast_bike, medium_Car, medium_YellowCar, slow_Truck, slow_Ambulance, medium_Police };

public enum state { OPEN, CLOSED }

/// <summary>
/// Likewise none equals 4, and an unset swipeDirection defaults to left.
/// </summary>
public enum swipeDirection { left, right, up, down, none};

/// <summary>
/// LeftMouse is pinned to 0, so its value stays zero even if members are added before it.
/// </summary>
public enum MouseButton { LeftMouse = 0 };
