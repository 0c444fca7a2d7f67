// Builds a page the way the server control renders it (Render, the selector builders and
// createScript), loads it in jsdom with the client script, and gives back the calendar.
'use strict';
const fs = require('fs');
const path = require('path');
const { JSDOM } = require('jsdom');

const SCRIPT = fs.readFileSync(path.join(__dirname, '../../src/Resources/oboutCalendar2.min.js'), 'utf8');
const MONTHS = 'January,February,March,April,May,June,July,August,September,October,November,December,';
const D = 'Default';

// server property defaults (en-US); dates are [year, month 1-12, day]
const DEFAULTS = {
	ClientID: 'C1', Speed: 25, MonthWidth: 175, MonthHeight: 160, MonthMarginWidth: 5, Rows: 1, Columns: 2,
	DateToday: [2024, 3, 15], DateFirstMonth: null, DateMin: null, DateMax: null, FullMonthNames: MONTHS,
	ShortMonthNames: 'Jan,Feb,Mar,Apr,May,Jun,Jul,Aug,Sep,Oct,Nov,Dec,',
	FullDayNames: 'Sunday,Monday,Tuesday,Wednesday,Thursday,Friday,Saturday', ShortDayNames: 'Su,Mo,Tu,We,Th,Fr,Sa',
	ScrollBy: 1, SpecialDates: [], SelectedDate: null, SelectedDates: [], BeginDateCalendarId: '',
	DatePickerMode: false, OffsetLeft: 0, OffsetTop: 0, TextBoxId: '', DateFormat: 'M/d/yyyy',
	YearMonthFormat: 'MMMM yyyy', FirstDayOfWeek: 0, ShowOtherMonthDays: true, AllowDeselect: true,
	AllowSelectSpecial: true, AllowSelectRegular: true, EnabledDateExpression: '', AutoPostBack: false,
	Enabled: true, DatePickerSynchronize: false, MultiSelectedDates: false, ScrollSpeed: 100, FirstScrollSpeed: 0,
	ShowYearSelector: false, YearSelectorType: 'HtmlList', ShowMonthSelector: false, MonthSelectorType: 'HtmlList',
	ShowTimeSelector: false, TimeSelectorType: 'HtmlList', ShowHourSelector: true, ShowMinuteSelector: true,
	ShowSecondSelector: true, ForcePosition: false, Align: 'Cursor', Lunar: null, TitleText: 'Title', Handlers: {}
};

const jsDate = (d) => d ? `new Date(${d[0]},${d[1] - 1},${d[2]}${d.length > 3 ? ',' + d.slice(3).join(',') : ''})` : 'null';
const q = (s) => JSON.stringify(s);
const pad = (n) => String(n).padStart(2, '0');

// createScript's constructor call, argument by argument
function initScript(o) {
	const id = o.ClientID, sp = o.SpecialDates, arr = (f) => `new Array(${sp.map(f).join(',')})`;
	const css = ['Month', 'MonthTitle', 'DayName', 'Day', 'DayOver', 'DayDisabled', 'DayDisabledOver', 'DaySpecial',
		'DaySpecialOver', 'DayToday', 'DayTodayOver', 'DaySelected', 'DaySelectedOver', 'YearSelector', 'YearSelected',
		'MonthSelector', 'MonthSelected', 'HourSelector', 'HourSelected', 'MinuteSelector', 'MinuteSelected',
		'SecondSelector', 'SecondSelected'].map((c) => q('calendar' + c + D));
	const args = [q(id), o.Speed, o.MonthWidth, o.MonthHeight, o.MonthMarginWidth, o.Rows, o.Columns,
		jsDate(o.DateFirstMonth || o.DateToday), jsDate(o.DateMin), jsDate(o.DateMax), jsDate(o.DateToday),
		q(o.FullMonthNames), q(o.ShortMonthNames), q(o.FullDayNames), q(o.ShortDayNames), o.ScrollBy,
		arr((s) => jsDate(s.date)), arr((s) => q(s.css || '')), arr((s) => q(s.over || '')), arr((s) => q(s.tip || '')),
		arr((s) => q(s.url || '')), jsDate(o.SelectedDate),
		'[' + o.SelectedDates.map((d) => jsDate(d.concat([9, 0, 0]))).join(',') + ']',
		o.BeginDateCalendarId ? q(o.BeginDateCalendarId) : 'null', o.DatePickerMode, o.OffsetLeft, o.OffsetTop,
		q(o.TextBoxId), q(o.DateFormat), q(o.YearMonthFormat), o.FirstDayOfWeek, o.ShowOtherMonthDays, o.AllowDeselect,
		o.AllowSelectSpecial, o.AllowSelectRegular, o.EnabledDateExpression ? q(o.EnabledDateExpression) : 'null',
		o.AutoPostBack ? q(`__doPostBack('${id}$hidden','')`) : 'null', o.Enabled, o.DatePickerSynchronize,
		o.MultiSelectedDates && !o.DatePickerMode].concat(css);
	for (let i = 0; i < 4; i++) args.push(o.ScrollSpeed, o.FirstScrollSpeed);
	args.push(o.ShowYearSelector, o.ShowMonthSelector, o.ForcePosition, q(o.Align),
		o.Lunar ? 'new Array(' + o.Lunar.map((l) => `{a:${l.a},b:${l.b},c:${l.c},d:${l.d}}`).join(',') + ')' : 'null');
	let s = `window.${id} = new oboutCalendar(${args.join(',')});`;
	for (const h in o.Handlers) s += `${id}.${h}=${o.Handlers[h]};`;
	if (o.BeginDateCalendarId) s += `${o.BeginDateCalendarId}endDate = ${id};`;
	return s;
}

// a pop-up list as GetYearSelectorContainer / GetTimeSelectorContainer write it
function listPopup(id, kind, attr, from, to, cur, lo, hi, label, arrows) {
	const c = 'calendar' + kind + 'Selector' + D, sel = 'calendar' + kind + 'Selected' + D, a = kind.toLowerCase();
	const arrow = (dir) => `<tr><td onmousedown="${id}.${a}SelectorMove${dir}Scroll('start')" onmouseup="${id}.${a}SelectorMove${dir}Scroll('end')" id="${id}_${kind}SelectorMove${dir}" class="calendar${kind}SelectorArrow${dir}${D}" onclick="${id}.addToQueue('${id}.${a}SelectorMove${dir}()');">&nbsp;</td></tr>`;
	let h = `<div><table cellpadding="0" cellspacing="0" onclick="${id}.knackerevent(event)" id="${id}_${kind}SelectorContainer"  class="calendar${kind}SelectorContainer${D}">`;
	if (arrows) h += arrow('Up');
	for (let v = from; v <= to; v++) {
		const row = `${attr}="${v}"` + (v === cur || (v >= lo && v <= hi) ? '' : ' style="display:none"') + ` id="${id}_${kind}${v}" onclick="${id}.addToQueue('${id}.select${kind}(${v})')" class="${v === cur ? sel : c}"`;
		h += `<tr ${row}` + (v === cur ? '' : ` onmouseover="${id}.set${kind}SelectorOverEffect(this, '${sel}');" onmouseout="${id}.set${kind}SelectorOverEffect(this, '${c}');"`) + `><td>${label(v)}</td></tr>`;
	}
	if (arrows) h += arrow('Down');
	return h + `</table><iframe id="_${id}_${kind}SelectorIframe" style="display:none;position:absolute;left:0px;top:0px;" src="javascript:false;" frameBorder="0" scrolling="no"></iframe></div>`;
}

const dropDown = (id, kind, from, to, cur, label) => `<select id="_${id}${kind}" onChange="${id}.addToQueue('${id}.select${kind}(' + parseInt(this.options[this.selectedIndex].value,10) + ');');">` +
	Array.from({ length: to - from + 1 }, (_, i) => from + i).map((v) => `<option value="${v}"${v === cur ? ' selected="true"' : ''}>${label(v)}</option>`).join('') + '</select>';

function markup(o) {
	const id = o.ClientID, first = o.DateFirstMonth || o.DateToday, y = first[0], m0 = first[1] - 1;
	const minY = o.DateMin ? o.DateMin[0] : y - 10, maxY = o.DateMax ? o.DateMax[0] : y + 10;
	const names = o.FullMonthNames.split(','), sel = o.SelectedDate || [], time = [sel[3] || 0, sel[4] || 0, sel[5] || 0];
	const parts = [['Hour', 23, o.ShowHourSelector], ['Minute', 59, o.ShowMinuteSelector], ['Second', 59, o.ShowSecondSelector]];
	let title = '', popups = '', t = '';
	if (o.ShowMonthSelector) {
		title += o.MonthSelectorType === 'HtmlList' ? `<div id="${id}_MonthSelectorTitle" class="calendarMonthSelectorTitle${D}" onclick="${id}.addToQueue('${id}.displayMonthSelector()')">${names[m0]}</div>` : dropDown(id, 'Month', 0, 11, m0, (v) => names[v]);
		if (o.MonthSelectorType === 'HtmlList') popups += listPopup(id, 'Month', 'month', 0, 11, m0, 0, 11, (v) => names[v], false);
	}
	if (o.ShowYearSelector) {
		title += o.YearSelectorType === 'HtmlList' ? `<div id="${id}_YearSelectorTitle" minYear="${minY}" maxYear="${maxY}" class="calendarYearSelectorTitle${D}" onclick="${id}.addToQueue('${id}.displayYearSelector()')">${y}</div>` : dropDown(id, 'Year', minY, maxY, y, String);
		if (o.YearSelectorType === 'HtmlList') popups += listPopup(id, 'Year', 'year', minY, maxY, y, Math.max(minY, y - 3), Math.min(maxY, y + 3), String, true);
	}
	if (o.ShowTimeSelector) {
		t = '<div style="text-align:center;width:100%;">';
		parts.forEach(([k, max, show], i) => {
			if (!show) return;
			if (parts.slice(0, i).some((p) => p[2])) t += ':';
			const cur = time[i], lo = cur <= 3 ? 0 : cur <= max - 3 ? cur - 3 : max - 6;
			if (o.TimeSelectorType === 'HtmlList') {
				t += `<div style="display:inline;" id="${id}_${k}SelectorTitle" class="calendar${k}SelectorTitle${D}" onclick="${id}.addToQueue('${id}.display${k}Selector()')">${pad(cur)}</div>`;
				popups += listPopup(id, k, k.toLowerCase(), 0, max, cur, lo, lo + 6, pad, true);
			} else {
				t += `<select onchange="${id}.addToQueue('${id}.select${k}(' + parseInt(this.options[this.selectedIndex].value,10) + ')')" id='_${id}${k}'>` +
					Array.from({ length: max + 1 }, (_, v) => `<option${v === cur ? " selected='true'" : ''} value='${v}'>${pad(v)}</option>`).join('') + '</select>';
			}
		});
		if (o.DatePickerMode) t += `<a class="calendarSelectTime${D}" href="javascript:${id}.addToQueue('${id}.selectTime()')">Set</a>`;
		t += '</div>';
	}
	const stop = o.DatePickerMode ? ' onclick="event.cancelBubble=true; if(event.stopPropagation) {event.stopPropagation();}"' : '';
	return '<span style="display:none">&nbsp;</span>' +
		(o.DatePickerMode ? `<span id="_${id}Button" class="calendarDatePickerButton${D}" onclick="${id}.displayCalendar(event);">Select date</span>` : '') +
		`<input type="hidden" name="${id}$hidden" id="${id}_hidden" />` +
		`<div id="_${id}Container" style="overflow:hidden;position:relative;display:none;" class="calendarCalendar${D}"${stop}>` +
		`<table border="0" cellspacing="0" cellpadding="0" width="100%"><tr><td><div class="calendarArrowLeft${D}" onclick="${id}.addToQueue('${id}.prependMonths()');">&lt;&lt;</div></td>` +
		`<td width="100%"><div class="calendarTitle${D}">${o.TitleText}${title}</div></td>` +
		`<td><div class="calendarArrowRight${D}" onclick="${id}.addToQueue('${id}.appendMonths()');">&gt;&gt;</div></td></tr></table>` +
		`<div style="position:relative;overflow:hidden;left:0px;width:${o.MonthWidth * o.Columns + o.MonthMarginWidth}px;">` +
		'<table border="0" cellspacing="0" cellpadding="0" style="position:relative;"><tr></tr></table></div>' + t + '</div>' + popups +
		(o.DatePickerMode ? `<IFRAME id="_${id}iframe" style="DISPLAY:none; POSITION:absolute; LEFT:0px; TOP:0px;" src="javascript:false;" frameBorder="0" scrolling="no"></IFRAME>` : '') +
		`<script language="javascript">${initScript(o)}</script>`;
}

// load one page with one or more calendars (objects of options over DEFAULTS)
function load(...calendars) {
	const opts = calendars.map((c) => Object.assign({}, DEFAULTS, c));
	const hidden = opts.map((o) => `<input type="hidden" name="h_${o.ClientID}" id="h_${o.ClientID}" value="" />` +
		`<input type="hidden" name="sd_${o.ClientID}" id="sd_${o.ClientID}" value="" />`).join('');
	const html = `<!DOCTYPE html><html><body><form id="form1"><script>${SCRIPT}</script>` +
		`<script>window.posts=[];function __doPostBack(t,a){posts.push(t);}</script>${hidden}` +
		'<input name="TextBox1" type="text" id="TextBox1" /><p id="elsewhere">x</p>' + opts.map(markup).join('') + '</form></body></html>';
	const dom = new JSDOM(html, { runScripts: 'dangerously', url: 'http://localhost/page.aspx' });
	const w = dom.window;
	const page = {
		window: w, document: w.document, cal: w[opts[0].ClientID],
		$: (id) => w.document.getElementById(id),
		// the cell of day d in the month titled title ("March 2024") of calendar id, found as a visitor would
		day: (title, d, id) => {
			const t = Array.from(w.document.querySelectorAll(`#_${id || opts[0].ClientID}Container table.calendarMonth${D}`)).find((m) => m.rows[0].textContent === title);
			const cells = t ? Array.from(t.rows).slice(2).flatMap((r) => Array.from(r.cells)) : [];
			const one = cells.findIndex((c) => c.textContent === '1');
			return cells.slice(one).find((c) => c.textContent === String(d));
		},
		click: (el) => el.dispatchEvent(new w.MouseEvent('click', { bubbles: true, cancelable: true })),
		fire: (el, type) => el.dispatchEvent(new w.MouseEvent(type, { bubbles: true })),
		h: (id) => w.document.getElementById('h_' + (id || opts[0].ClientID)).value,
		sd: (id) => w.document.getElementById('sd_' + (id || opts[0].ClientID)).value,
		titles: () => Array.from(w.document.querySelectorAll('.calendarMonthTitle' + D)).map((e) => e.textContent)
	};
	return page;
}

module.exports = { load, wait: (ms) => new Promise((r) => setTimeout(r, ms)) };
