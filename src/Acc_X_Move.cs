/*
 * Moves or rotates the object every frame according to the device accelerometer. Update reads
 * Input.acceleration and, through the per-axis mapping fields, copies a chosen component into each
 * output axis. Readings whose size is not above Ignore are dropped, and the rest are scaled by the
 * speed vectors. A move that would carry the running total cur_move past MoveLimit is refused. The
 * type field decides whether the result goes to position, to world rotation, or to both, and
 * nothing happens while GameData reports a pause.
 */
using UnityEngine;

public class Acc_X_Move : MonoBehaviour {
	/// <summary>
	/// Chooses which of the two computed steps Update applies to the transform.
	/// </summary>
	public enum AccEffectType{
		Move_Position,
		Move_Rotate,
		Both_Position_Rotate
	}
	public AccEffectType type;
	/// <summary>
	/// Names the accelerometer component that feeds an output axis; None leaves that axis at zero
	/// for the frame.
	/// </summary>
	public enum AccEffectAxis {
		None,
		Acc_Axis_X,
		Acc_Axis_Y,
		Acc_Axis_Z
	}
	
	/// <summary>
	/// Dead zone: a reading feeds an axis only when its absolute value is strictly greater than
	/// this, so a reading exactly equal to Ignore is dropped.
	/// </summary>
	public float Ignore;
	/// <summary>
	/// Per-frame multiplier for each position axis, with no Time.deltaTime factor. With the
	/// defaults only x moves: acceleration.y of 0.4 gives move_step.x = 0.4 * 0.5 = 0.2 units per
	/// frame.
	/// </summary>
	public Vector3 MoveSpeed=new Vector3(0.5f,0,0);
	public AccEffectAxis MoveAxisX=AccEffectAxis.Acc_Axis_Y;
	public AccEffectAxis MoveAxisY=AccEffectAxis.Acc_Axis_X;
	public AccEffectAxis MoveAxisZ=AccEffectAxis.Acc_Axis_Y;

	/// <summary>
	/// Half-width of the allowed range on each axis, measured from the start through cur_move; 0
	/// turns the check off for that axis.
	/// </summary>
	public Vector3 MoveLimit=new Vector3(5,0,0);

	/// <summary>
	/// Degrees per frame for each axis, passed to Transform.Rotate in world space.
	/// </summary>
	public Vector3 RotateSpeed=new Vector3(0.5f,0,0);
	public AccEffectAxis RotateAxisX=AccEffectAxis.Acc_Axis_Y;
	public AccEffectAxis RotateAxisY=AccEffectAxis.Acc_Axis_X;
	public AccEffectAxis RotateAxisZ=AccEffectAxis.Acc_Axis_Y;
	public Vector3 RotateLimit=new Vector3(5,0,0);
	
	/// <summary>
	/// Sum of every accepted position step. Limits are checked against this sum and not against
	/// transform.position, so other scripts that move the object do not shift the allowed range.
	/// </summary>
	private Vector3 cur_move=Vector3.zero;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// While paused nothing is read or applied, and cur_move stays as it was.
		if(GameData.getIsPause()){
			return;
		}
		// Both steps start at zero each frame, so an axis that is unmapped or inside the dead zone
		// contributes nothing.
		Vector3 move_step=Vector3.zero;
		Vector3 rotate_step=Vector3.zero;
		// Each of the six blocks that follow uses the same pattern: copy the mapped acceleration
		// component into one step axis if it clears the dead zone.
		if(MoveAxisX!=AccEffectAxis.None){
			if(MoveAxisX==AccEffectAxis.Acc_Axis_Y){
				if(Mathf.Abs(Input.acceleration.y)>Ignore){
					move_step.x=Input.acceleration.y;
				}
			}else if(MoveAxisX==AccEffectAxis.Acc_Axis_X){
				if(Mathf.Abs(Input.acceleration.x)>Ignore){
					move_step.x=Input.acceleration.x;
				}
			}else if(MoveAxisX==AccEffectAxis.Acc_Axis_Z){
				if(Mathf.Abs(Input.acceleration.z)>Ignore){
					move_step.x =Input.acceleration.z;
				}
			}
		}
		if(MoveAxisY!=AccEffectAxis.None){
			if(MoveAxisY==AccEffectAxis.Acc_Axis_Y){
				if(Mathf.Abs(Input.acceleration.y)>Ignore){
					move_step.y=Input.acceleration.y;
				}
			}else if(MoveAxisY==AccEffectAxis.Acc_Axis_X){
				if(Mathf.Abs(Input.acceleration.x)>Ignore){
					move_step.y =Input.acceleration.x;
				}
			}else if(MoveAxisY==AccEffectAxis.Acc_Axis_Z){
				if(Mathf.Abs(Input.acceleration.z)>Ignore){
					move_step.y =Input.acceleration.z;
				}
			}
		}
		if(MoveAxisZ!=AccEffectAxis.None){
			if(MoveAxisZ==AccEffectAxis.Acc_Axis_Y){
				if(Mathf.Abs(Input.acceleration.y)>Ignore){
					move_step.z =Input.acceleration.y;
				}
			}else if(MoveAxisZ==AccEffectAxis.Acc_Axis_X){
				if(Mathf.Abs(Input.acceleration.x)>Ignore){
					move_step.z =Input.acceleration.x;
				}
			}else if(MoveAxisZ==AccEffectAxis.Acc_Axis_Z){
				if(Mathf.Abs(Input.acceleration.z)>Ignore){
					move_step.z =Input.acceleration.z;
				}
			}
		}

		if(RotateAxisX!=AccEffectAxis.None){
			if(RotateAxisX==AccEffectAxis.Acc_Axis_Y){
				if(Mathf.Abs(Input.acceleration.y)>Ignore){
					rotate_step.x =Input.acceleration.y;
				}
			}else if(RotateAxisX==AccEffectAxis.Acc_Axis_X){
				if(Mathf.Abs(Input.acceleration.x)>Ignore){
					rotate_step.x =Input.acceleration.x;
				}
			}else if(RotateAxisX==AccEffectAxis.Acc_Axis_Z){
				if(Mathf.Abs(Input.acceleration.z)>Ignore){
					rotate_step.x =Input.acceleration.z;
				}
			}
		}
		if(RotateAxisY!=AccEffectAxis.None){
			if(RotateAxisY==AccEffectAxis.Acc_Axis_Y){
				if(Mathf.Abs(Input.acceleration.y)>Ignore){
					rotate_step.y =Input.acceleration.y;
				}
			}else if(RotateAxisY==AccEffectAxis.Acc_Axis_X){
				if(Mathf.Abs(Input.acceleration.x)>Ignore){
					rotate_step.y =Input.acceleration.x;
				}
			}else if(RotateAxisY==AccEffectAxis.Acc_Axis_Z){
				if(Mathf.Abs(Input.acceleration.z)>Ignore){
					rotate_step.y =Input.acceleration.z;
				}
			}
		}
		if(RotateAxisZ!=AccEffectAxis.None){
			if(RotateAxisZ==AccEffectAxis.Acc_Axis_Y){
				if(Mathf.Abs(Input.acceleration.y)>Ignore){
					rotate_step.z =Input.acceleration.y;
				}
			}else if(RotateAxisZ==AccEffectAxis.Acc_Axis_X){
				if(Mathf.Abs(Input.acceleration.x)>Ignore){
					rotate_step.z =Input.acceleration.x;
				}
			}else if(RotateAxisZ==AccEffectAxis.Acc_Axis_Z){
				if(Mathf.Abs(Input.acceleration.z)>Ignore){
					rotate_step.z =Input.acceleration.z;
				}
			}
		}

		// Scaling comes after mapping, so a zero speed keeps an axis still even when it is mapped.
		move_step.x*=MoveSpeed.x;
		move_step.y*=MoveSpeed.y;
		move_step.z*=MoveSpeed.z;
		
		rotate_step.x*=RotateSpeed.x;
		rotate_step.y*=RotateSpeed.y;
		rotate_step.z*=RotateSpeed.z;

		// The whole step is dropped rather than clamped. With limit 5, cur_move.x 4.8 and a step
		// of 0.3, the sum 5.1 fails and the object stays at 4.8; a step of -0.3 gives 4.5 and
		// passes.
		if(MoveLimit.x!=0){
			if((cur_move.x+move_step.x)>MoveLimit.x || (cur_move.x+move_step.x)<-MoveLimit.x)
			{
				move_step.x=0;
			}
		}

		if(MoveLimit.y!=0){
			if((cur_move.y+move_step.y)>MoveLimit.y || (cur_move.y+move_step.y)<-MoveLimit.y)
			{
				move_step.y=0;
			}
		}

		if(MoveLimit.z!=0){
			if((cur_move.z+move_step.z)>MoveLimit.z || (cur_move.z+move_step.z)<-MoveLimit.z)
			{
				move_step.z=0;
			}
		}
		// This is added for every type, including Move_Rotate, where position is never changed.
		cur_move+=move_step;

		// Only the branch that matches type runs; position moves by the already limited step,
		// while rotation is applied with no range check.
		if(type==AccEffectType.Move_Position){
			transform.position+=move_step;
		}else if(type==AccEffectType.Move_Rotate){
			transform.Rotate(rotate_step,Space.World);
		}
		else if(type==AccEffectType.Both_Position_Rotate){
			transform.position+=move_step;
			transform.Rotate(rotate_step,Space.World);
		}
	}
}
