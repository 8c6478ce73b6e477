/*
 * Declares size and annotation options for a plus-button product view.
 */
using UnityEngine;

using TorlaRa;

public enum AN_PlusBtnSize {
    SIZE_SMALL,
    SIZE_MEDIUM,
    SIZE_TALL,
    SIZE_STANDARD,
}

public enum AN_PlusBtnAnnotation {
    ANNOTATION_NONE,
    ANNOTATION_BUBBLE,
    ANNOTATION_INLINE,
}
