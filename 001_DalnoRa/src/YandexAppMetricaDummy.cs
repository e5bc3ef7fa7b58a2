/*
 * Stands in for the analytics service: every method accepts its arguments and does nothing, so
 * reports, sessions and settings have no effect. The two properties return fixed values, null for
 * LibraryVersion and 0 for LibraryApiLevel. The device ID request never calls its callback, so any
 * code waiting on that callback gets no answer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YandexAppMetricaDummy : BaseYandexAppMetrica
{
  public override void ActivateWithConfiguration(YandexAppMetricaConfig config)
  {
  }

  public override void ResumeSession()
  {
  }

  public override void PauseSession()
  {
  }

  public override void ReportEvent(string message)
  {
  }

  public override void ReportEvent(string message, Dictionary<string, object> parameters)
  {
  }

  public override void ReportError(string condition, string stackTrace)
  {
  }

  public override void SetLocationTracking(bool enabled)
  {
  }

  public override void SetLocation(YandexAppMetricaConfig.Coordinates? coordinates)
  {
  }

  public override string LibraryVersion
  {
    get
    {
      // Callers reading the version get null, not a string, and must handle that.
      return (string) null;
    }
  }

  public override int LibraryApiLevel
  {
    get
    {
      return 0;
    }
  }

  public override void SetUserProfileID(string userProfileID)
  {
  }

  public override void ReportUserProfile(YandexAppMetricaUserProfile userProfile)
  {
  }

  public override void ReportRevenue(YandexAppMetricaRevenue revenue)
  {
  }

  public override void SetStatisticsSending(bool enabled)
  {
  }

  public override void SendEventsBuffer()
  {
  }

  /// <summary>
  /// The action is neither stored nor invoked, so neither an ID nor an error is ever delivered.
  /// </summary>
  public override void RequestAppMetricaDeviceID(
    Action<string, YandexAppMetricaRequestDeviceIDError?> action)
  {
  }
}
