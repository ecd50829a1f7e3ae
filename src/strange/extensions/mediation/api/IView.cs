using System;

namespace strange.extensions.mediation.api
{

    public interface IView
    {
        //Flags the View that Context is manually mapped
        bool requiresContext { get; set; }

        //Flags the View that its Context has been set
        bool registeredWithContext { get; set; }
        
        //Keeps the View from unnecessarily sniffing AddComponent events
        bool autoRegisterWithContext 
        { 
            // Getter only, unlike the two flags above, so only the implementing class decides its
            // value.
            get; 
        }
    }
}
