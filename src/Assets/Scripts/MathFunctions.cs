/*
 * Provides gravity and easing helpers. CalculateGravity returns the pull gravityStrengthRef × m1 ×
 * m2 / r² towards the source, or zero when there is no source. CorrectVelocity returns a velocity
 * in the XY plane, at right angles to the line to the source. The ease functions map time t from 0
 * to d onto a value running from b to b + c along base-2 exponential curves.
 */
using UnityEngine;

public static class MathFunctions {
	public static float gravityStrengthRef;

	public static Vector3 CalculateGravity(PhysicsObject body, PhysicsObject source){
		if(source == null){
			return Vector3.zero;
		}
		Vector3 dir = source.transform.position - body.transform.position;
		// E.g. gravityStrengthRef 200, masses 3 and 100, and 12 units apart: 200 × 3 × 100 / 144 ≈
		// 417.
		return dir.normalized * gravityStrengthRef * body.rb.mass * source.rb.mass / dir.sqrMagnitude;
	}

	public static Vector3 CorrectVelocity(PhysicsObject body, PhysicsObject source){
		Vector3 dir = source.transform.position - body.transform.position;
		return Vector3.Cross(Vector3.forward, dir).normalized * Mathf.Sqrt(gravityStrengthRef * source.rb.mass / (dir.magnitude * Time.fixedDeltaTime));
	}

	public static float EaseInExpo(float t, float b, float c, float d){
		return t == 0 ? b : c * Mathf.Pow(2, 10 * (t / d - 1)) + b;
	}

	public static float EaseOutExpo(float t, float b, float c, float d){
		return t == d ? b + c : c * (-Mathf.Pow(2, -10 * t / d) + 1) + b;
	}

	public static float easeInOutExpo(float t, float b, float c, float d){
		if(t == 0){
			return b;
		}
		if(t == d){
			return b + c;
		}
		t /= d / 2;
		if(t < 1){
			// E.g. b 0, c 100, d 1, t 0.25: t becomes 0.5 and the result is 50 × 2^-5 ≈ 1.56. At t
			// 0.5, t becomes 1, the second branch runs and gives 50.
			return c / 2 * Mathf.Pow(2, 10 * (t - 1)) + b;
		}
		return c / 2 * (-Mathf.Pow(2, -10 * (t - 1)) + 2) + b;
	}
}
