/*
 * Callback contract for observers that are told when the last session number changes.
 */
namespace ActivationSoftware.Sessao
{
    interface NumberSessionChanged
    {
        void lastNumberSessionChanged(string newSession);
    }
}
