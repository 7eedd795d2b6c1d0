/*
 * Extends GameSettings with constant keys for the control scheme, speed unit, ABS/ESP/TCS toggles
 * and distance traveled, plus a fixed video reward and a car-paint price.
 */
using UnityEngine;

public class CDSettings : GameSettings {
	
	public const string PP_SELECTED_CONTROL = "pp_selected_control";
	
	public const string PP_SELECTED_SPEED_UNIT = "pp_speed_unit";
	
	public const string PP_ABS_ACTIVE = "pp_abs_active";
	
	public const string PP_ESP_ACTIVE = "pp_esp_active";
	
	public const string PP_TCS_ACTIVE = "pp_tcs_active";
	
	public const string PP_DISTANCE_TRAVELED = "pp_distance_traveled";
	
	public const int BILLS_REWARD_FOR_WATCHING_VIDEO = 100;
	
	public const int PAINT_CAR_PRICE = 500;
	
}
