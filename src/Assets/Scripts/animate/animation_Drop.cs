/*
 * Moves its object straight down every frame by mass × gravity × a falloff energy, in world units
 * per frame with no delta time. With the defaults that is 1 × 1 × 1 = 1 unit per frame. The script
 * disables itself once that product falls below 0.1.
 */
using UnityEngine;

public class animation_Drop : MonoBehaviour {
	
	public float mass = 1.0f;
	public float gravity = 1.0f;
	public float bounceEnergyFallOff = 0.5f;
	public float endPointHeight = Screen.height/2;
	public float fallSpeed = 0.01f;
	public string notify = "(optional)";
	
	private float _force{
		get{
			return mass * _acceleration * _energy;
		}
	}
	
	private float _acceleration{
		get{
			return gravity;
		}
	}
	
	
	private float _energy = 1.0f;
	
	
	private Vector2 _velocity{
		get{
			return _force * _direction;
		}
	}
	
	private Vector2 _direction = new Vector2(0, -1);

	void Start () {
	
	}
	
	void Update () {
		animate();
		// The check runs after the move, so the last step still happens on the frame the force
		// drops below the threshold.
		if(_force <0.1f){
			this.enabled  = false;
		}
	}
	
	private void animate(){
		Vector2 pos = transform.position;
		transform.position = pos + _velocity;
	}
	
	private void invertVelocitydirection(){
		_direction *= -1;
	}
	
	private void energyDropOff(){
		_energy *= bounceEnergyFallOff;
	}

}
