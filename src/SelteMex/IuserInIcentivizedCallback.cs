/*
 * Declares an internal callback interface with a single incentivizeUsers method.
 */
namespace SelteMex {
    internal interface IuserInIcentivizedCallback {
        void incentivizeUsers();
    }
}
