/*
 * Enumerates six named dialog outcomes, from YES and NO to CLOSED.
 */
namespace Ralvoro.Google.Billing {
    public enum AndroidDialogResult { 
        YES,
        NO,
        RATED,
        REMIND,
        DECLINED,
        CLOSED
    }
}
