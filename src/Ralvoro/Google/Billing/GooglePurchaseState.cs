/*
 * Enumerates three purchase states: purchased, canceled and refunded.
 */
namespace Ralvoro.Google.Billing {
	public enum GooglePurchaseState {
		PURCHASED, CANCELED, REFUNDED
	}
}
