<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the service report (mainreport with one servicereportN element a report) into the HTML
     page that the main window shows and prints. Each section of a report becomes a heading and a
     table: label/value pairs as rows, nested elements as sub-tables, other leaves as name/value. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no" />

  <xsl:template match="/mainreport">
    <html>
      <head>
        <title><xsl:value-of select="@title" /></title>
        <style type="text/css">
          body { font-family: Arial, sans-serif; font-size: 10pt; }
          h1 { font-size: 14pt; }
          h2 { font-size: 12pt; border-bottom: 1px solid #808080; margin-top: 18pt; }
          h3 { font-size: 10pt; margin: 10pt 0 2pt 0; }
          table { border-collapse: collapse; }
          td { padding: 1px 8px 1px 0; vertical-align: top; }
          td.label { color: #404040; }
        </style>
      </head>
      <body>
        <h1><xsl:value-of select="@application" /> - <xsl:value-of select="@title" /></h1>
        <p><xsl:value-of select="@date" /> &#160; <xsl:value-of select="@version" /> &#160; <xsl:value-of select="@mode" /></p>
        <xsl:apply-templates select="*" mode="report" />
      </body>
    </html>
  </xsl:template>

  <!-- One service report. -->
  <xsl:template match="*" mode="report">
    <h2><xsl:value-of select="@title" /> &#160; <xsl:value-of select="@date" /> &#160; <xsl:value-of select="@mode" /></h2>
    <xsl:apply-templates select="*" mode="section" />
  </xsl:template>

  <!-- One section of a report. -->
  <xsl:template match="*" mode="section">
    <h3><xsl:call-template name="caption" /></h3>
    <table>
      <xsl:apply-templates select="@*[name() != 'text']" mode="row" />
      <xsl:apply-templates select="*" mode="row" />
    </table>
  </xsl:template>

  <!-- A label: the value that follows it. -->
  <xsl:template match="label" mode="row" priority="3">
    <tr>
      <td class="label"><xsl:value-of select="." /></td>
      <td><xsl:value-of select="following-sibling::*[1][name() = 'value']" /></td>
    </tr>
  </xsl:template>

  <!-- A value shown beside its label already. -->
  <xsl:template match="value[preceding-sibling::*[1][name() = 'label']]" mode="row" priority="3" />

  <!-- A data row: its label/value pairs directly. -->
  <xsl:template match="data[label]" mode="row" priority="2.5">
    <xsl:apply-templates select="*" mode="row" />
  </xsl:template>

  <!-- An element with children: its caption and a nested table. -->
  <xsl:template match="*[*]" mode="row" priority="2">
    <tr>
      <td colspan="2">
        <b><xsl:call-template name="caption" /></b>
        <table>
          <xsl:apply-templates select="@*[name() != 'text']" mode="row" />
          <xsl:apply-templates select="*" mode="row" />
        </table>
      </td>
    </tr>
  </xsl:template>

  <!-- A leaf element or an attribute: name and text. -->
  <xsl:template match="*|@*" mode="row" priority="1">
    <xsl:if test="string(.) != '' or not(self::*)">
      <tr>
        <td class="label"><xsl:value-of select="name()" /></td>
        <td><xsl:value-of select="." /></td>
      </tr>
    </xsl:if>
    <xsl:apply-templates select="self::*/@*" mode="row" />
  </xsl:template>

  <xsl:template name="caption">
    <xsl:choose>
      <xsl:when test="@text != ''"><xsl:value-of select="@text" /></xsl:when>
      <xsl:otherwise><xsl:value-of select="name()" /></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
