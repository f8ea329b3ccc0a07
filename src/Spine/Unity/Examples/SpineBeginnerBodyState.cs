/*
 * Three body states; an enum variable holds exactly one at a time.
 */
namespace Spine.Unity.Examples {
	public enum SpineBeginnerBodyState { Idle, Running, Jumping }
}
