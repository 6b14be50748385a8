/*
 * Enums for node shapes, time units and text alignment; node shapes start at 1, so the default
 * value 0 names no form.
 */
namespace Sankey {
    public enum SNodeForm {
        RectangleSquare = 1, RectangleRounded = 2, 
        FilledArrow = 3,
        FilledArrowWithGap= 4, OutlinedArrowWithGap = 5, 
        RectangleOutputArrow = 6, RectangelInputArrow = 7
    }

    public enum TimeUnit {
        Second, Minute, Hour, Day
    }

    public enum TextAlignment { Left, Center, Right }
}
