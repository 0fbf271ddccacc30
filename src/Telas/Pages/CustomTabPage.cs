using ActivationSoftware.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ActivationSoftware.Telas.Pages
{
    /// <summary>
    /// Aba Costumizada que Possui os Controles Básicos de Uma Aba
    /// </summary>
    public class CustomTabPage : UserControl, Enterested
    {
        /// <summary>
        /// Controls whose values are saved and restored with the form state, processed in
        /// registration order.
        /// </summary>
        private List<Control> persistentControls;
        public CustomTabPage()
        {
            persistentControls = new List<Control>();
        }

        /// <summary>
        /// Delegate para Eventos 
        /// </summary>
        public delegate void OnSelectHandler();
        /// <summary>
        /// Evento de Seleção
        /// </summary>
        public event OnSelectHandler OnSelectEvent;

        /// <summary>
        /// Delegate para Evento de Fechar Formulário
        /// </summary>
        public delegate void OnFormCloseHandler();
        /// <summary>
        /// Evento de Fechamento de Formulario 
        /// </summary>
        public event OnFormCloseHandler OnFormCloseEvent;

        /// <summary>
        /// Notifica a Aba que Foi Selecionada
        /// </summary>
        public void onSelect()
        {
            // Raised only when something has subscribed.
            if (OnSelectEvent != null) OnSelectEvent();
        }

        public void onFormClose(FormState formState)
        {
            // Close subscribers run before persisting, so any value they set on a registered
            // control is saved.
            if (OnFormCloseEvent != null) OnFormCloseEvent();
            persistControls(formState);
        }

        /// <summary>
        /// Adiciona um Controle a Lista de Salvamento de Estado
        /// </summary>
        public void addToPersistentList(Control control)
        {
            // No duplicate check; a control added twice is persisted twice.
            persistentControls.Add(control);
        }

        /// <summary>
        /// Remove um Controle a Lista de Salvamento de Estado
        /// </summary>
        public void removeFromPersistentList(Control control)
        {
            // Removes only the first occurrence of the control.
            persistentControls.Remove(control);
        }

        /// <summary>
        /// Salva os Estados dos Controles 
        /// </summary>
        public void persistControls(FormState formState)
        {
            foreach (var item in persistentControls)
                FormState.persistControlValue(formState ,this, item);
        }

        /// <summary>
        /// Restaura os Controles de Acordo Com Seu Estado Salvo
        /// </summary>
        internal void restoreControls(FormState formState)
        {
            foreach (var item in persistentControls)
                FormState.restoreControlValue(formState, this, item);
        }

        /// <summary>
        /// Chamado Quando a Tecla Enter é Pressionada
        /// </summary>
        public virtual void EnterKeyPressed()
        {

        }

        /// <summary>
        /// Retorna o toolTip do Componente
        /// </summary>
        /// <returns>ToolTip do Componente (Default: Null)</returns>
        public virtual ToolTip getTooltip()
        {
            // Default for pages without help; callers must accept null.
            return null;
        }

        /// <summary>
        /// Retorna o pictureBox do Componente
        /// </summary>
        /// <returns>PictureBox do Componente (Default: Null)</returns>
        public virtual PictureBox getPictureBox()
        {
            return null;
        }
    }
}
