/*
 * Mediation error kinds: no context, view stack overflow, null mediator, and null implicit binding
 * view or mediator types.
 */
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public enum MediationExceptionType
    {
        NO_CONTEXT,
        MEDIATOR_VIEW_STACK_OVERFLOW,
        NULL_MEDIATOR,
        IMPLICIT_BINDING_MEDIATOR_TYPE_IS_NULL,
        IMPLICIT_BINDING_VIEW_TYPE_IS_NULL
    }
}
