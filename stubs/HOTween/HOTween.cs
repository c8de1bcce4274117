// Stand-in for HOTween: only its namespace, which gScreen_Start names; no tween is used.
namespace Holoville.HOTween {
	public static class HOTween { }
}
