/*
 * Names the two kinds of notification a caller can request.
 */
namespace WorkListTool.Enums;

public enum NotificationType
{
    Alert,
    Info,
}
